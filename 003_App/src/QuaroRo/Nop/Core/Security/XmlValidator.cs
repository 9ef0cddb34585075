/*
 * Verifies an XML document's signature against an RSA public key built in code, logging a numbered
 * code for each reason it rejects the document. IsValid never throws: null input, a missing or
 * repeated Reference element and any exception all return false.
 */
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Interfaces.Platform.Security;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Xml;

namespace QuaroRo.Nop.Core.Security 
{
    using System.Security.Cryptography.Xml;


    /// <summary>
    ///     Represents a class to validate xml files
    /// </summary>
    public class XmlValidator : IXmlValidator
    {
        /// <summary>
        /// Receives one coded message for each distinct reason a document is rejected.
        /// </summary>
        private readonly ILoggerCodes _loggerCodes;

        /// <summary>
        ///     Initializes
        /// </summary>
        /// <param name="logger">Logger to track internal messages</param>
        public XmlValidator(ILoggerCodes logger)
        {
            _loggerCodes = logger;
        }
        /// <summary>
        ///     Checks the signature of the given xml document
        /// </summary>
        /// <param name="document">The signed xml document</param>
        /// <returns>True if the signature is valid</returns>
        public Boolean IsValid(XmlDocument document)
        {
            var _publicKey = default(RSAParameters);

            try
            {

                // A null document is rejected before any key material is built.
                if (document == null)
                {
                    _loggerCodes.InfoCode(LoggerCodes._1000);
                    return (false);
                }
                    
                
                // Modulus and exponent come from fixed base64 text and form the only key that
                // signatures are checked against.
                _publicKey.Modulus = Convert.FromBase64String("I4/uSi+DOq7pNDHh3Rm9eA9Hyeg+cq18Xgpz51KWcznM9BYfXmMg4fHGqRgFhgj3IEod2cj0oOaYAA65PAim4GJTSFnPmXyy1M8AkOVcYe2cintcHar6UZzfJc1TG9OiJ9LHl+NzkyH9LMmuRMk/w5y4MCyKhtlPlYS1O9l0DSE=");
                _publicKey.Exponent = Convert.FromBase64String("AQAB");

                var _rsa = new RSACryptoServiceProvider();
                _rsa.ImportParameters(_publicKey);

                var signature = new SignedXml(document);
                var references = document.GetElementsByTagName("Reference");

                // Exactly one element named Reference must exist; zero or several each return
                // false under their own code, so only that single element is ever loaded.
                if (references.Count < 1)
                {
                    _loggerCodes.InfoCode(LoggerCodes._1001);
                    return (false);
                }
                    
                else if (references.Count > 1)
                {
                    _loggerCodes.InfoCode(LoggerCodes._1002);
                    return (false);
                }
                    
                signature.LoadXml((XmlElement)references[0]);

                var valid = signature.CheckSignature(_rsa);

                // The provider and key arrays are released once the result is known.
                _rsa.Dispose();

                _publicKey.Exponent = null;
                _publicKey.Modulus = null;
                
                
                return valid;
            }
            catch (Exception)
            {
                // Bad base64, a failed cast, a LoadXml parse error or any other exception is
                // logged under one shared code and reported as invalid.
                _loggerCodes.InfoCode(LoggerCodes._1003);
                return false;
            }
        }
    }
}
