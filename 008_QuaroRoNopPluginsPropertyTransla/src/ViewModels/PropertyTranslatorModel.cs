/*
 * Declares three option enums; none set explicit values, so members number from zero in
 * declaration order.
 */
namespace QuaroRo.Nop.Plugins.PropertyTranslator.ViewModels
{
	public enum Delimiters
	{
		CurrentCulture,
		Comma,
		Semicolon
	}

	public enum PropertyEditor
	{
		Plain,
		RichText,
	}

	public enum ShowMatchCondition
	{
		FirstResourceNotTranslated,
		SecondResourceNotTranslated,
		Same,
		All
	}
}
