namespace CalviLix.WebControls.RTE
{
	/// <summary>
	/// The direction of text in the edit area, written as its Dir attribute.
	/// </summary>
	public enum TextDirection
	{
		LTR,
		RTL
	}
}
