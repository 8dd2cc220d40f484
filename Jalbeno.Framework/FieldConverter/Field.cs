namespace Jalbeno.Framework.FieldConverter
{
    /// <summary>A field of a format text, written there as [Name].</summary>
    public partial class Field
    {
        public Field(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
