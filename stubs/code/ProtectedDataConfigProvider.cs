// Stand-in for the Windows DPAPI protected-configuration provider
// (System.Configuration.DpapiProtectedConfigurationProvider), which Mono does not implement.
// The program's App.config registers this type under the name the code asks for,
// "DataProtectionConfigurationProvider". It does the same job with
// System.Security.Cryptography.ProtectedData, which Mono does implement: the section's XML is
// protected for the current user (or the machine, when useMachineProtection is true) and stored
// in the usual EncryptedData/CipherData/CipherValue form.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace 客户端
{
    public class ProtectedDataConfigProvider : ProtectedConfigurationProvider
    {
        private DataProtectionScope scope = DataProtectionScope.CurrentUser;
        private byte[] entropy;

        public override void Initialize(string name, NameValueCollection config)
        {
            string useMachine = config == null ? null : config["useMachineProtection"];
            string keyEntropy = config == null ? null : config["keyEntropy"];
            if (config != null)
            {
                config.Remove("useMachineProtection");
                config.Remove("keyEntropy");
            }
            base.Initialize(name, config);
            if (!string.IsNullOrEmpty(useMachine) && bool.Parse(useMachine)) scope = DataProtectionScope.LocalMachine;
            if (!string.IsNullOrEmpty(keyEntropy)) entropy = Encoding.UTF8.GetBytes(keyEntropy);
        }

        public override XmlNode Encrypt(XmlNode node)
        {
            byte[] cipher = ProtectedData.Protect(Encoding.UTF8.GetBytes(node.OuterXml), entropy, scope);
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.LoadXml("<EncryptedData><CipherData><CipherValue>" + Convert.ToBase64String(cipher)
                + "</CipherValue></CipherData></EncryptedData>");
            return doc.DocumentElement;
        }

        public override XmlNode Decrypt(XmlNode encryptedNode)
        {
            XmlNode value = encryptedNode.SelectSingleNode("descendant-or-self::CipherValue");
            if (value == null) throw new ConfigurationErrorsException("CipherValue missing", encryptedNode);
            byte[] plain = ProtectedData.Unprotect(Convert.FromBase64String(value.InnerText.Trim()), entropy, scope);
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.LoadXml(Encoding.UTF8.GetString(plain));
            return doc.DocumentElement;
        }
    }
}
