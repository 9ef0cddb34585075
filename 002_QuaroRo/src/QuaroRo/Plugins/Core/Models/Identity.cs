/*
 * Wraps an id string with value equality: Equals, == and GetHashCode all work on the text, so two
 * separately built identities with the same id act as one dictionary key.
 */
namespace QuaroRo.Plugins.Core.Models
{
    /// <summary>
    /// Platform-neutral id of an item, kept as text; two identities are equal when their ids are.
    /// </summary>
    public class Identity
    {
        private readonly string _id;

        /// <summary>
        /// Shared empty id; any Identity built from an empty string equals it.
        /// </summary>
        public static readonly Identity Empty = new Identity(string.Empty);

        public Identity(string id)
        {
            _id = id;
        }

        public string GetId()
        {
            return _id;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Identity;
            return other != null && string.Equals(_id, other._id);
        }

        public override int GetHashCode()
        {
            // A null id hashes to 0, and two null-id identities are equal because
            // string.Equals(null, null) is true.
            return _id == null ? 0 : _id.GetHashCode();
        }

        public override string ToString()
        {
            return _id;
        }

        public static bool operator ==(Identity left, Identity right)
        {
            // Two nulls compare equal, a null left side with a non-null right is false, and a null
            // right side reaches Equals, which returns false.
            if (ReferenceEquals(left, right))
                return true;
            if (ReferenceEquals(left, null))
                return false;
            return left.Equals(right);
        }

        public static bool operator !=(Identity left, Identity right)
        {
            return !(left == right);
        }
    }
}
