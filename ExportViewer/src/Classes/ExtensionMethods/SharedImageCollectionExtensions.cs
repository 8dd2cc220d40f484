/*
 * Looks up an image by key, scanning the keys in order and comparing their text exactly; the first
 * match wins and a missing name gives null.
 */
using System.Drawing;
using ClassLibrary.Classes;
using DevExpress.Utils;

namespace ClassLibrary.Classes.ExtensionMethods
{
	public static class SharedImageCollectionExtensions
	{
		public static Image GetImage(this SharedImageCollection collection, string imageName)
		{
			for (int i = 0; i < collection.ImageSource.Images.Keys.Count; i++)
				if (collection.ImageSource.Images.Keys[i].ToString() == imageName)
					return collection.ImageSource.Images[i];

			return null;
		}
	}
}
