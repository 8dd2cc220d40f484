using System;
using System.Security.Principal;

namespace Jalbeno.Remote
{
	/// <summary>
	/// The port on which the IPC server (022) and its client (007) meet: "ValviTia.&lt;user SID&gt;", so that a
	/// client reaches only the server started under its own account, and the account the channel admits.
	/// Mono has no SIDs (WindowsIdentity.User is not implemented there): the user name stands in.
	/// </summary>
	public static class IpcPort
	{
		public static string Name
		{
			get { return "ValviTia." + UserId; }
		}

		/// <summary>The current user's account ("authorizedGroup" of the channels).</summary>
		public static string Account
		{
			get
			{
				WindowsIdentity identity = WindowsIdentity.GetCurrent();
				try
				{
					return ((NTAccount)identity.User.Translate(typeof(NTAccount))).Value;
				}
				catch (NotImplementedException)
				{
					return identity.Name;
				}
			}
		}

		private static string UserId
		{
			get
			{
				WindowsIdentity identity = WindowsIdentity.GetCurrent();
				try
				{
					return identity.User.Value;
				}
				catch (NotImplementedException)
				{
					return identity.Name;
				}
			}
		}
	}
}
