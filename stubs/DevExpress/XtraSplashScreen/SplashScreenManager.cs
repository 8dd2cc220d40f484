// Stand-in for DevExpress.XtraSplashScreen.SplashScreenManager (DevExpress): made in a form's
// InitializeComponent, it shows the splash form at once and closes it when the form is shown.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager
    {
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
        {
            var splash = (Form)Activator.CreateInstance(splashFormType);
            splash.Show();
            splash.Update();
            parentForm.Shown += (sender, e) => splash.Close();
            parentForm.Disposed += (sender, e) => splash.Dispose();
        }
    }
}
