// Stand-in for the sign-in service's user: the signed-in user is the operating system's login.
namespace Bralerio.Shared.VMGold.ApplicationUser
{
	/// <summary>
	/// The user signed in to the program.
	/// </summary>
	public class User
	{
		/// <summary>
		/// Creates the user
		/// </summary>
		/// <param name="userID">The user's login name</param>
		public User(string userID)
		{
			this.UserID = userID;
		}

		/// <summary>
		/// The login name, stamped on the records the user saves.
		/// </summary>
		public string UserID { get; private set; }
	}
}
