namespace CalviLix.WebControls.RTE
{
	/// <summary>
	/// The colour scheme of the editor: picks the stylesheet that GetStyle() writes.
	/// </summary>
	public enum RTEStyle
	{
		Standard,
		Khaki,
		Olive
	}
}
