/*
 * Checks that an XML document carries exactly one Signature element whose references cover the
 * whole document, then verifies that signature against a fixed RSA public key. IsValid builds the
 * key and passes it to VerifyXml. VerifyXml logs and rejects a missing, duplicated or partial
 * signature before calling SignedXml.CheckSignature. ReferencesDocumentRoot supplies the coverage
 * test.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using QuaroRo.Plugins.Core.Interfaces.Platform;
using QuaroRo.Plugins.Core.Interfaces.Platform.Security;

namespace QuaroRo.Plugins.Core.Default
{
    public class DefaultXmlValidator : IXmlValidator
    {
        // Private members
        private readonly ILogger _logger;

        // Constructor
        public DefaultXmlValidator(ILogger logger)
        {
            _logger = logger;
        }

        public bool IsValid(XmlDocument document)
        {
            RSAParameters rsaParams = new RSAParameters();
            rsaParams.Modulus = new UTF8Encoding().GetBytes("<rsa-modulus>");
            rsaParams.Exponent = new UTF8Encoding().GetBytes("<rsa-exponent>");
            var provider = new RSACryptoServiceProvider();
            provider.ImportParameters(rsaParams);
            var result = this.VerifyXml(document, provider);
            provider = null;
            rsaParams.Exponent = null;
            rsaParams.Modulus = null;
            return result;
        }

        private bool VerifyXml(XmlDocument Doc, RSA Key)
        {

            if (Doc == null)
                throw new ArgumentException("Doc");
            if (Key == null)
                throw new ArgumentException("Key");

            SignedXml signedXml = new SignedXml(Doc);

            // GetElementsByTagName matches by qualified name at any depth, so a nested Signature
            // element counts toward the total.
            XmlNodeList nodeList = Doc.GetElementsByTagName("Signature");

            if (nodeList.Count <= 0)
            {
                this._logger.Info("License has no valid signature node.");
                return false;
            }
            // Rejecting two or more signatures leaves nodeList[0] as the only candidate, so no
            // choice between signatures is needed.
            if (nodeList.Count >= 2)
            {
                this._logger.Info("License has more than one signature nodes.");
                return false;
            }
            
            signedXml.LoadXml((XmlElement)nodeList[0]);

            // Without this check, a valid signature over a single element could pass while the
            // rest of the document stays unsigned.
            if (!ReferencesDocumentRoot(signedXml, Doc))
            {
                this._logger.Info("License signature does not cover the whole document.");
                return false;
            }

            // CheckSignature checks each reference digest as well as the signature value under
            // Key.
            return signedXml.CheckSignature(Key);
        }

        /// <summary>
        /// Skips null URIs and returns true on the first reference whose URI is empty, meaning the
        /// whole document, or is "#id" resolving to the root. For example, "#lic" passes only if
        /// GetIdElement finds the element with that Id and it is the DocumentElement itself.
        /// </summary>
        private static bool ReferencesDocumentRoot(SignedXml signedXml, XmlDocument doc)
        {
            foreach (Reference reference in signedXml.SignedInfo.References)
            {
                string uri = reference.Uri;
                if (uri == null)
                    continue;
                if (uri.Length == 0)
                    return true;
                if (uri[0] == '#' && doc.DocumentElement != null &&
                    signedXml.GetIdElement(doc, uri.Substring(1)) == doc.DocumentElement)
                    return true;
            }
            return false;
        }
    }
}
