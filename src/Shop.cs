/*
 * Holds one shop record as a flat set of string values: seventy-one private fields, each exposed
 * through a public get/set property with the same name minus the leading underscore. No member
 * computes one value from another, checks input or converts types, so every time, flag, count,
 * token and list-shaped value is kept exactly as the caller gave it, including null. Because the
 * properties are independent, the order of assignment never matters and setting one value never
 * changes another. Any agreement between related values is left to the code that fills and reads
 * the object.
 */
namespace 客户端
{
    /// <summary>
    /// Declares no constructor, so only the implicit parameterless one exists and a new instance
    /// starts with every value null. Together with the public setters, this lets code build the
    /// object empty and fill it property by property, as reflection-based mappers do.
    /// </summary>
    public class Shop
    {
        /// <summary>
        /// Each backing field is read and written only by its matching property, so a field and its
        /// property can be treated as one value. Nothing else in the class touches the fields.
        /// </summary>
        private string _id;
        private string _puid;
        private string _name;
        private string _apiKey;
        private string _merchantId;
        private string _merchantUserName;
        private string _awsAccessKeyId;
        private string _marketPlaceId;
        /// <summary>
        /// The sixteen lastSyncTime fields that follow are plain strings. The class neither parses
        /// nor compares them, so an older time can be stored over a newer one, and an empty or
        /// malformed string is kept unchanged.
        /// </summary>
        private string _lastSyncTimeProduct;
        private string _lastSyncTimeProductOther;
        private string _lastSyncTimeOrder;
        private string _lastSyncTimeMessage;
        private string _lastSyncTimeMessageOutbox;
        private string _lastSyncTimeFeed;
        private string _lastSyncTimeDispute;
        private string _lastSyncTimeCancel;
        private string _lastSyncTimeReturn;
        private string _lastSyncTimeMail;
        private string _lastSyncTimeSmtOrder;
        private string _lastSyncTimeSmtOrderAll;
        private string _lastSyncTimeSmtOrderMessage;
        private string _lastSyncTimeEbayOrder;
        private string _lastSyncTimeSmtMessage;
        private string _lastSyncTimeAmazonOrder;
        /// <summary>
        /// These values are held as text even where they look numeric. If code compares them as
        /// strings, "10" sorts before "9" because the first characters '1' and '9' are compared, so
        /// convert them before any numeric ordering or arithmetic.
        /// </summary>
        private string _orderIndex;
        private string _platformIndex;
        private string _deletedNum;
        private string _platform;
        private string _sellerLoginId;
        /// <summary>
        /// These three values are separate from the newAccessToken, newRefreshToken and
        /// newRefreshTokenTimeout fields further down. Nothing here copies one set into the other,
        /// so swapping them is up to the caller.
        /// </summary>
        private string _accessToken;
        private string _refreshToken;
        private string _refreshTokenTimeout;
        private string _authTime;
        private string _createTime;
        private string _updateTime;
        /// <summary>
        /// These flag-like fields take any string. "1", "true", "True", an empty string and null
        /// are all distinct values here, so whoever reads them must agree with whoever writes them
        /// on one encoding.
        /// </summary>
        private string _isDel;
        private string _isExpire;
        private string _isNewExpire;
        /// <summary>
        /// This name differs from marketPlaceId above only in letter case and the trailing s. C#
        /// identifiers are case-sensitive, so these are two separate fields with two separate
        /// properties.
        /// </summary>
        private string _marketplaceIds;
        private string _msgNum;
        private string _smtAutoOnline;
        private string _amazonCountry;
        /// <summary>
        /// Despite the name, this field holds a single string, not a collection; any splitting or
        /// parsing into items happens outside this class. The same holds for childShopList,
        /// platformWarehouseList, reviewList, shopSiteList and shopCommonSettingList.
        /// </summary>
        private string _countryList;
        private string _amazonSite;
        private string _shipmentRemind;
        /// <summary>
        /// The config fields from here through trackingMsgConfig are also single strings with no
        /// structure imposed here. A caller that stores structured data in them must serialize and
        /// deserialize it itself.
        /// </summary>
        private string _expeditingConfig;
        private string _evaluateConfig;
        private string _autoCustomerConfig;
        private string _paymentCareConfig;
        private string _trackingMsgConfig;
        /// <summary>
        /// This second token set sits alongside accessToken, refreshToken and refreshTokenTimeout
        /// without any link to them. Setting one set leaves the other unchanged, so both can hold
        /// different values at the same time.
        /// </summary>
        private string _newAccessToken;
        private string _newRefreshToken;
        private string _newRefreshTokenTimeout;
        private string _uniqueKey;
        private string _locationName;
        private string _locations;
        private string _publicationNames;
        private string _ebayAutoOfferConfig;
        private string _ebayProductPrivileges;
        private string _childShopList;
        private string _platformWarehouseList;
        private string _reviewList;
        private string _shopSiteList;
        private string _syncOrderTips;
        private string _bindWarehouseId;
        private string _shopCommonSettingList;
        /// <summary>
        /// uid is a separate field from id, puid and idStr. No code keeps any of them equal or
        /// derives one from another.
        /// </summary>
        private string _uid;
        /// <summary>
        /// The name is used exactly as spelled; changing it would change the property name that
        /// reflection reports.
        /// </summary>
        private string _smtOverSeaModle;
        private string _pddkjOrderFlag;
        private string _idStr;
        private string _fruugoNewVersion;
        /// <summary>
        /// Each property name is exactly what reflection reports for it. Renaming any property
        /// therefore changes the key that a name-based mapper reads or writes, and data keyed by
        /// the old name would stop filling it.
        /// </summary>
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string puid
        {
            get { return _puid; }
            set { _puid = value; }
        }
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string apiKey
        {
            get { return _apiKey; }
            set { _apiKey = value; }
        }
        public string merchantId
        {
            get { return _merchantId; }
            set { _merchantId = value; }
        }
        public string merchantUserName
        {
            get { return _merchantUserName; }
            set { _merchantUserName = value; }
        }
        public string awsAccessKeyId
        {
            get { return _awsAccessKeyId; }
            set { _awsAccessKeyId = value; }
        }
        public string marketPlaceId
        {
            get { return _marketPlaceId; }
            set { _marketPlaceId = value; }
        }
        public string lastSyncTimeProduct
        {
            get { return _lastSyncTimeProduct; }
            set { _lastSyncTimeProduct = value; }
        }
        public string lastSyncTimeProductOther
        {
            get { return _lastSyncTimeProductOther; }
            set { _lastSyncTimeProductOther = value; }
        }
        public string lastSyncTimeOrder
        {
            get { return _lastSyncTimeOrder; }
            set { _lastSyncTimeOrder = value; }
        }
        public string lastSyncTimeMessage
        {
            get { return _lastSyncTimeMessage; }
            set { _lastSyncTimeMessage = value; }
        }
        public string lastSyncTimeMessageOutbox
        {
            get { return _lastSyncTimeMessageOutbox; }
            set { _lastSyncTimeMessageOutbox = value; }
        }
        public string lastSyncTimeFeed
        {
            get { return _lastSyncTimeFeed; }
            set { _lastSyncTimeFeed = value; }
        }
        public string lastSyncTimeDispute
        {
            get { return _lastSyncTimeDispute; }
            set { _lastSyncTimeDispute = value; }
        }
        public string lastSyncTimeCancel
        {
            get { return _lastSyncTimeCancel; }
            set { _lastSyncTimeCancel = value; }
        }
        public string lastSyncTimeReturn
        {
            get { return _lastSyncTimeReturn; }
            set { _lastSyncTimeReturn = value; }
        }
        public string lastSyncTimeMail
        {
            get { return _lastSyncTimeMail; }
            set { _lastSyncTimeMail = value; }
        }
        public string lastSyncTimeSmtOrder
        {
            get { return _lastSyncTimeSmtOrder; }
            set { _lastSyncTimeSmtOrder = value; }
        }
        public string lastSyncTimeSmtOrderAll
        {
            get { return _lastSyncTimeSmtOrderAll; }
            set { _lastSyncTimeSmtOrderAll = value; }
        }
        public string lastSyncTimeSmtOrderMessage
        {
            get { return _lastSyncTimeSmtOrderMessage; }
            set { _lastSyncTimeSmtOrderMessage = value; }
        }
        public string lastSyncTimeEbayOrder
        {
            get { return _lastSyncTimeEbayOrder; }
            set { _lastSyncTimeEbayOrder = value; }
        }
        public string lastSyncTimeSmtMessage
        {
            get { return _lastSyncTimeSmtMessage; }
            set { _lastSyncTimeSmtMessage = value; }
        }
        public string lastSyncTimeAmazonOrder
        {
            get { return _lastSyncTimeAmazonOrder; }
            set { _lastSyncTimeAmazonOrder = value; }
        }
        public string orderIndex
        {
            get { return _orderIndex; }
            set { _orderIndex = value; }
        }
        public string platformIndex
        {
            get { return _platformIndex; }
            set { _platformIndex = value; }
        }
        public string deletedNum
        {
            get { return _deletedNum; }
            set { _deletedNum = value; }
        }
        /// <summary>
        /// platform is free text. Nothing in this class checks it against the platform-specific
        /// fields, so a record can carry values such as lastSyncTimeAmazonOrder or
        /// ebayAutoOfferConfig whatever platform holds.
        /// </summary>
        public string platform
        {
            get { return _platform; }
            set { _platform = value; }
        }
        public string sellerLoginId
        {
            get { return _sellerLoginId; }
            set { _sellerLoginId = value; }
        }
        public string accessToken
        {
            get { return _accessToken; }
            set { _accessToken = value; }
        }
        public string refreshToken
        {
            get { return _refreshToken; }
            set { _refreshToken = value; }
        }
        /// <summary>
        /// Like the other time-like values, this timeout is text with no parsing here. Any check of
        /// whether it has passed needs the reader to convert it to a date or number first.
        /// </summary>
        public string refreshTokenTimeout
        {
            get { return _refreshTokenTimeout; }
            set { _refreshTokenTimeout = value; }
        }
        public string authTime
        {
            get { return _authTime; }
            set { _authTime = value; }
        }
        public string createTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }
        public string updateTime
        {
            get { return _updateTime; }
            set { _updateTime = value; }
        }
        public string isDel
        {
            get { return _isDel; }
            set { _isDel = value; }
        }
        public string isExpire
        {
            get { return _isExpire; }
            set { _isExpire = value; }
        }
        public string isNewExpire
        {
            get { return _isNewExpire; }
            set { _isNewExpire = value; }
        }
        public string marketplaceIds
        {
            get { return _marketplaceIds; }
            set { _marketplaceIds = value; }
        }
        public string msgNum
        {
            get { return _msgNum; }
            set { _msgNum = value; }
        }
        public string smtAutoOnline
        {
            get { return _smtAutoOnline; }
            set { _smtAutoOnline = value; }
        }
        public string amazonCountry
        {
            get { return _amazonCountry; }
            set { _amazonCountry = value; }
        }
        public string countryList
        {
            get { return _countryList; }
            set { _countryList = value; }
        }
        public string amazonSite
        {
            get { return _amazonSite; }
            set { _amazonSite = value; }
        }
        public string shipmentRemind
        {
            get { return _shipmentRemind; }
            set { _shipmentRemind = value; }
        }
        public string expeditingConfig
        {
            get { return _expeditingConfig; }
            set { _expeditingConfig = value; }
        }
        public string evaluateConfig
        {
            get { return _evaluateConfig; }
            set { _evaluateConfig = value; }
        }
        public string autoCustomerConfig
        {
            get { return _autoCustomerConfig; }
            set { _autoCustomerConfig = value; }
        }
        public string paymentCareConfig
        {
            get { return _paymentCareConfig; }
            set { _paymentCareConfig = value; }
        }
        public string trackingMsgConfig
        {
            get { return _trackingMsgConfig; }
            set { _trackingMsgConfig = value; }
        }
        public string newAccessToken
        {
            get { return _newAccessToken; }
            set { _newAccessToken = value; }
        }
        public string newRefreshToken
        {
            get { return _newRefreshToken; }
            set { _newRefreshToken = value; }
        }
        public string newRefreshTokenTimeout
        {
            get { return _newRefreshTokenTimeout; }
            set { _newRefreshTokenTimeout = value; }
        }
        /// <summary>
        /// uniqueKey gets no uniqueness check: two instances can hold the same string, and null is
        /// allowed. Any uniqueness must be enforced by whatever stores these records.
        /// </summary>
        public string uniqueKey
        {
            get { return _uniqueKey; }
            set { _uniqueKey = value; }
        }
        public string locationName
        {
            get { return _locationName; }
            set { _locationName = value; }
        }
        public string locations
        {
            get { return _locations; }
            set { _locations = value; }
        }
        public string publicationNames
        {
            get { return _publicationNames; }
            set { _publicationNames = value; }
        }
        public string ebayAutoOfferConfig
        {
            get { return _ebayAutoOfferConfig; }
            set { _ebayAutoOfferConfig = value; }
        }
        public string ebayProductPrivileges
        {
            get { return _ebayProductPrivileges; }
            set { _ebayProductPrivileges = value; }
        }
        public string childShopList
        {
            get { return _childShopList; }
            set { _childShopList = value; }
        }
        public string platformWarehouseList
        {
            get { return _platformWarehouseList; }
            set { _platformWarehouseList = value; }
        }
        public string reviewList
        {
            get { return _reviewList; }
            set { _reviewList = value; }
        }
        public string shopSiteList
        {
            get { return _shopSiteList; }
            set { _shopSiteList = value; }
        }
        public string syncOrderTips
        {
            get { return _syncOrderTips; }
            set { _syncOrderTips = value; }
        }
        public string bindWarehouseId
        {
            get { return _bindWarehouseId; }
            set { _bindWarehouseId = value; }
        }
        public string shopCommonSettingList
        {
            get { return _shopCommonSettingList; }
            set { _shopCommonSettingList = value; }
        }
        public string uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        public string smtOverSeaModle
        {
            get { return _smtOverSeaModle; }
            set { _smtOverSeaModle = value; }
        }
        public string pddkjOrderFlag
        {
            get { return _pddkjOrderFlag; }
            set { _pddkjOrderFlag = value; }
        }
        /// <summary>
        /// idStr is stored apart from id. Assigning id leaves idStr unchanged, so code that needs
        /// both must set both.
        /// </summary>
        public string idStr
        {
            get { return _idStr; }
            set { _idStr = value; }
        }
        /// <summary>
        /// The last of the pass-through properties; like the rest, it stores and returns the string
        /// as given, with no default beyond null.
        /// </summary>
        public string fruugoNewVersion
        {
            get { return _fruugoNewVersion; }
            set { _fruugoNewVersion = value; }
        }
    }
}
