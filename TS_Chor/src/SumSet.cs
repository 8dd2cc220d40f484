namespace Jalbeno.Chor
{
    /// <summary>A sum column of the collective planner, named by its caption.</summary>
    public class SumSet
    {
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
