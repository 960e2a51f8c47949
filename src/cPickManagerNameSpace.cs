namespace cPickManagerNameSpace
{
	/// <summary>
	/// cPopupShop.cs names this namespace with a using; nothing in it is used.
	/// </summary>
	public class cPickManagerSpace
	{
	}
}
