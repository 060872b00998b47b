namespace Bralerio.Shared.VMGold
{
	/// <summary>
	/// The data-entry masters a bridge can be had for.
	/// </summary>
	public enum DEMasters
	{
		Category,
		Department,
		Designation,
		Rating,
		SalesChannelGroup
	}
}
