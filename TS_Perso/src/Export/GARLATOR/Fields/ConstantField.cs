/*
 * Export field holding a name and a fixed value, both set once in the constructor.
 */
namespace Jalbeno.Perso.Export.GARLATOR.Fields
{
	public class ConstantField : IExportField
	{
		public ConstantField(string name, string value)
		{
			Name = name;
			Value = value;
		}

		public string Name
		{
			get;
			private set;
		}

		public string Value
		{
			get;
			private set;
		}
	}
}
