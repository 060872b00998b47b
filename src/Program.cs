using System;
using System.Configuration;
using System.Windows.Forms;
using Bralerio.Shared;
using Bralerio.Shared.VMGold.ApplicationUser;

namespace Bralerio.Windows.Forms.VMGold
{
	/// <summary>
	/// Starts one data-entry master screen: VMGold.exe &lt;screen&gt;.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// The screens that can be started.
		/// </summary>
		private static readonly string[] screens = { "CategoryMaster", "DepartmentMaster", "DesignationMaster", "RatingMaster", "SalesChannelGroup" };

		/// <summary>
		/// Opens the named screen on the configured database for the signed-in user; with no name
		/// or an unknown one, prints the screens' names and exits with 1.
		/// </summary>
		[STAThread]
		public static int Main(string[] args)
		{
			if (args.Length != 1 || Array.IndexOf(screens, args[0]) < 0)
			{
				Console.Error.WriteLine("Usage: VMGold.exe <screen>, where <screen> is one of: " + string.Join(", ", screens));
				return 1;
			}
			BaseDataEntryForm screen = (BaseDataEntryForm)Activator.CreateInstance(Type.GetType(typeof(Program).Namespace + "." + args[0]));
			screen.DataLibrary = new DBLibrary(ConfigurationManager.ConnectionStrings["VMGold"].ConnectionString);
			// The sign-in service is not part of this program: the signed-in user is the system login.
			screen.ApplicationUser = new User(Environment.UserName);
			Application.Run(screen);
			return 0;
		}
	}
}
