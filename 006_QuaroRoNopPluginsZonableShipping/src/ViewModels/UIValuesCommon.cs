/*
 * Holds only settable string properties named as shared labels and button texts, which the three
 * other UI value classes inherit; unset ones stay null.
 */
namespace QuaroRo.Nop.Plugins.ZonableShipping.ViewModels
{
	public class UIValuesCommon
	{
		public string LabelId { get; set; }
		public string LabelName { get; set; }
		public string LabelIsActive { get; set; }
		public string Stores { get; set; }
		public string EditButton { get; set; }
		public string DeleteButton { get; set; }
		public string CancelButton { get; set; }
		public string UpdateButton { get; set; }
	}
}
