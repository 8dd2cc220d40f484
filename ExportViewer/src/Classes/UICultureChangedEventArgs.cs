/*
 * Event data carrying the new UI culture, set once in the constructor and read-only afterwards.
 */
using System;
using System.Globalization;

namespace ClassLibrary.Classes
{
	public class UICultureChangedEventArgs : EventArgs
	{
		public CultureInfo Culture { get; private set; }

		public UICultureChangedEventArgs(CultureInfo culture)
		{
			this.Culture = culture;
		}
	}
}
