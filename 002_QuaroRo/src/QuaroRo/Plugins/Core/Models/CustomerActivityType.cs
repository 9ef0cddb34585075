namespace QuaroRo.Plugins.Core.Models
{
    /// <summary>
    /// An activity type an add-on registers; the host finds it by SystemKeyword.
    /// </summary>
    public class CustomerActivityType
    {
        public string Name { get; set; }

        public string SystemKeyword { get; set; }

        public bool Enabled { get; set; }

        public string Category { get; set; }

        public string Comment { get; set; }
    }
}
