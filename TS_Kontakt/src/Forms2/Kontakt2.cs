namespace Jalbeno.Kontakt.Forms2
{
}
