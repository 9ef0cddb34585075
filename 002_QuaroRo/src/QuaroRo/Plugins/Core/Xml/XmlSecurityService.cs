using QuaroRo.Plugins.Core.Interfaces.Platform.Security;
using System.Xml;

namespace QuaroRo.Plugins.Core.Xml
{
    /// <summary>
    /// Provides functions for digital signning and validation.
    /// </summary>
    public class XmlSecurityService : IXmlSecurityService
    {
        /// <summary>
        /// Either service may be null; each operation then quietly falls back.
        /// </summary>
        private readonly IXmlSignatory _signatory;
        private readonly IXmlValidator _validator;

        /// <summary>
        /// Instance of <see cref="XmlSecurityService"/>.
        /// </summary>
        /// <param name="signning">Service for document signning.</param>
        /// <param name="validator">Service for validating digitally signned documents.</param>
        public XmlSecurityService(IXmlSignatory signning, IXmlValidator validator)
        {
            _signatory = signning;
            _validator = validator;
        }

        /// <summary>
        /// Sign inserted XML document.
        /// </summary>
        /// <param name="document">Document to be signned.</param>
        public void Sign(XmlDocument document)
        {
            // With no signer the document is left unsigned and no error is raised.
            if (_signatory == null)
                return;

            _signatory.Sign(document);
        }

        /// <summary>
        /// Determines is the inserted digitally signed XML document still valid.
        /// </summary>
        /// <param name="document">Signned document.</param>
        public bool IsValid(XmlDocument document)
        {
            // Without a validator every document is reported as not valid.
            if (_validator == null)
                return false;

            return _validator.IsValid(document);
        }
    }
}
