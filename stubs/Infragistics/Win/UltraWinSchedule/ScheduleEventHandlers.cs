// Stand-in for the event handler delegates of Infragistics.Win.UltraWinSchedule (Infragistics).

namespace Infragistics.Win.UltraWinSchedule
{
    public delegate void CancelableAppointmentEventHandler(object sender, CancelableAppointmentEventArgs e);

    public delegate void DisplayAppointmentDialogEventHandler(object sender, DisplayAppointmentDialogEventArgs e);

    public delegate void BeforeAppointmentEditEventHandler(object sender, BeforeAppointmentEditEventArgs e);

    public delegate void BeforeActivitiesDeletedEventHandler(object sender, BeforeActivitiesDeletedEventArgs e);

    public delegate void ActivitiesDragCompleteEventHandler(object sender, ActivitiesDragCompleteEventArgs e);
}
