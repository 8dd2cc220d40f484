namespace Jalbeno.Core.Forms.Taskbar
{
    /// <summary>An entry of the taskbar button's jump list that starts a program.</summary>
    public class JumpListItemConfiguration
    {
        public string CategoryId { get; set; }

        public string Id { get; set; }

        public string LabelId { get; set; }

        public string ProgramPath { get; set; }

        public int OrderId { get; set; }
    }
}
