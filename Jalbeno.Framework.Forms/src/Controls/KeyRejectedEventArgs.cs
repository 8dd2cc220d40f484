/*
 * Carries the one key code that a control refused. The key is read-only, and ToString formats it
 * as a short "Rejected Key" message.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Jalbeno.Framework.Forms.Controls
{
	public class KeyRejectedEventArgs : EventArgs
	{
		private readonly Keys m_key;

		[ReadOnly(true)]
		public Keys Key
		{
			get { return m_key; }
		}
        public KeyRejectedEventArgs(Keys key)
        {
            m_key = key;
        }

        public override string ToString()
        {
            return String.Format("Rejected Key: {0}", Key);
        }
	}
}
