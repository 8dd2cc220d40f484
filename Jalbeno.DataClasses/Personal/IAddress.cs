namespace Jalbeno.DataClasses.Personal
{
    /// <summary>An address as a vCard writes it: c/o, street, zip code, city and the country's name.</summary>
    public interface IAddress
    {
        string Co { get; }

        string Str { get; }

        string Plz { get; }

        string Ort { get; }

        string LandLang { get; }
    }
}
