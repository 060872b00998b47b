using System.Data;

namespace Bralerio.AppServices.IBridge.VMGold
{
	/// <summary>
	/// Reads and writes the records of one data-entry master.
	/// </summary>
	public interface IDEMasterBridge
	{
		/// <summary>
		/// The keys of all records, ordered by sortColumn, or by key when it is empty.
		/// </summary>
		DataTable GetMasterKeyData(string sortColumn);

		/// <summary>
		/// An empty row of the master's shape, for a new record.
		/// </summary>
		DataRow GetMasterRow();

		/// <summary>
		/// The record with the given key.
		/// </summary>
		DataRow GetMasterRow(object primaryKeyValue);

		/// <summary>
		/// Inserts the row when its key is empty, else updates it; true when it was stored.
		/// </summary>
		bool SaveMaster(DataRow masterRow);

		/// <summary>
		/// Deletes the record with the given key.
		/// </summary>
		void DeleteMaster(int primaryKeyValue);
	}
}
