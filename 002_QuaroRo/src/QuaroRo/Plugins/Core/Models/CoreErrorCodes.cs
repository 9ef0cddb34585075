/*
 * Exposes error code numbers as static properties, each fetched from
 * EmbeddedResourceReader.ReadInt32 with its own fixed argument.
 */
namespace QuaroRo.Plugins.Core.Models
{
    public sealed class CoreErrorCodes
    {
        /// <summary>
        /// Every get calls ReadInt32 again, since nothing is cached.
        /// </summary>
        public static int CoreCommon1001 { get { return App.EmbeddedResourceReader.ReadInt32(96); } }
        public static int CoreCommon1002 { get { return App.EmbeddedResourceReader.ReadInt32(100); } }
        public static int CoreCommon1003 { get { return App.EmbeddedResourceReader.ReadInt32(104); } }
        public static int CoreCommon1004 { get { return App.EmbeddedResourceReader.ReadInt32(108); } }
        public static int CoreCommon1005 { get { return App.EmbeddedResourceReader.ReadInt32(112); } }
        public static int CoreCommon1006 { get { return App.EmbeddedResourceReader.ReadInt32(116); } }
        public static int CoreCommon1007 { get { return App.EmbeddedResourceReader.ReadInt32(120); } }

        /// <summary>
        /// The names jump from 1007 to 1020. Each property returns whatever its read yields, not
        /// the number in its name.
        /// </summary>
        public static int CoreCommon1020 { get { return App.EmbeddedResourceReader.ReadInt32(124); } }
        public static int CoreCommon1021 { get { return App.EmbeddedResourceReader.ReadInt32(128); } }
    }
}
