namespace C1.Win.C1FlexGrid
{
    /// <summary>
    /// Handler signature taking a sender and OwnerDrawPageEventArgs.
    /// </summary>
    public delegate void OwnerDrawPageEventHandler(object sender, OwnerDrawPageEventArgs e);
}
