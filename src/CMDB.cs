/*
 * Holds one size-group record as plain get/set properties: string ids for the record, category,
 * group and class, the group's Chinese and English names, and two 64-bit timestamps. No property
 * validates or converts its value, and every field stays null or zero until it is assigned.
 */
using System;

namespace 客户端
{
    public class CMDB

    {

        private string _id;

        private string _catId;

        private string _groupId;

        private string _classId;

        private string _groupChName;

        private string _groupEnName;

        /// <summary>
        /// Both timestamps are kept as raw Int64 values; nothing here fixes their unit or epoch, so
        /// callers must agree on one.
        /// </summary>
        private long _updateTime;

        private long _createTime;

        public string id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        public string catId
        {
            get { return this._catId; }
            set { this._catId = value; }
        }
        public string groupId
        {
            get { return this._groupId; }
            set { this._groupId = value; }
        }
        public string classId
        {
            get { return this._classId; }
            set { this._classId = value; }
        }
        public string groupChName
        {
            get { return this._groupChName; }
            set { this._groupChName = value; }
        }
        public string groupEnName
        {
            get { return this._groupEnName; }
            set { this._groupEnName = value; }
        }
        public Int64 updateTime
        {
            get { return this._updateTime; }
            set { this._updateTime = value; }
        }
        public Int64 createTime
        {
            get { return this._createTime; }
            set { this._createTime = value; }
        }

    }
}
