namespace App.Holders {
    internal sealed class ObjectPayloadHolder
{
      /// <summary>
      /// Route value of the settings page; the value is part of 003's hidden data.
      /// </summary>
      internal static object Payload
{
        get
{
          throw new System.NotSupportedException("003's hidden data is not shipped");
        }
      }
    }
}
