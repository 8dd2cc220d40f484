namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>Told by a point-in-time editor when its point in time changed.</summary>
    public interface IPointInTimeSettingsHost
    {
        void OnPointInTimeChanged();
    }
}
