using System;
using Bralerio.AppServices.IBridge.VMGold;
using Bralerio.Shared;
using Bralerio.Shared.VMGold;

namespace Bralerio.AppServices.BridgeFactory.VMGold
{
	/// <summary>
	/// Hands out the bridge to each data-entry master's table.
	/// </summary>
	public class DEMasterBridgeFactory
	{
		private DBLibrary dataLibrary;

		/// <summary>
		/// Creates the factory
		/// </summary>
		/// <param name="dataLibrary">The database the bridges use</param>
		public DEMasterBridgeFactory(DBLibrary dataLibrary)
		{
			this.dataLibrary = dataLibrary;
		}

		/// <summary>
		/// Gives the bridge to one master's table.
		/// </summary>
		/// <param name="master">The master wanted</param>
		public IDEMasterBridge GetDEMasterBridge(DEMasters master)
		{
			switch (master)
			{
				case DEMasters.Category:
					return new DEMasterBridge(this.dataLibrary, "Category", "CateID");
				case DEMasters.Department:
					return new DEMasterBridge(this.dataLibrary, "Department", "DeptID");
				case DEMasters.Designation:
					return new DEMasterBridge(this.dataLibrary, "Designation", "DesiID");
				case DEMasters.Rating:
					return new DEMasterBridge(this.dataLibrary, "Rating", "RatiID");
				case DEMasters.SalesChannelGroup:
					return new DEMasterBridge(this.dataLibrary, "SalesChannelGroup", "SaleChanGrouID");
				default:
					throw new ArgumentOutOfRangeException("master");
			}
		}
	}
}
