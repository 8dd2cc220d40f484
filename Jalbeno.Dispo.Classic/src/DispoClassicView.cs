/*
 * Hosts a form identified by a form id and hands opening, resizing and closing of that form to the
 * injected service, keyed by the id and a window handle. Configure reads the id from the
 * configuration's property bag, so it should run before AttachToCom or UpdateSize; otherwise the
 * id stays 0. Setting IsActive drives the lifecycle: ViewLoaded fires on the first activation
 * only, and each change raises PropertyChanged and IsActiveChanged.
 */
using System;
using Jalbeno.Core.Interfaces;
using Jalbeno.CompositeExtensions.Regions;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Jalbeno.Core.Commands;

namespace Jalbeno.Dispo.Classic
{
  class DispoClassicView : IDispoClassicView, IView, INotifyPropertyChanged, IActiveAware, IConfigurable<IViewConfiguration>
  {
    public DispoClassicView(IDispoClassicService dispoClassicService)
    {
      m_dispoClassicService = dispoClassicService;
    }

    private readonly IDispoClassicService m_dispoClassicService;
    /// <summary>
    /// Set only by Configure and 0 until then.
    /// </summary>
    private int m_formId;

    public string ViewName
    {
      get;
      set;
    }

    public bool Close(bool force)
    {
      return true;
    }

    #region IView Members

    bool m_alreadyLoaded;
    

    #region INotifyPropertyChanged Members

    private void OnPropertyChanged([Localizable(false)]
string propertyName)
    {
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null)
      {
        handler(this, new PropertyChangedEventArgs(propertyName));
      }

    }

    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region IActiveAware Members

    bool m_isActive;

    public bool IsActive
    {
      get
      {
        return m_isActive;
      }

      set
      {
        // Only a real change does anything, so assigning the current value raises no events and
        // runs no hooks.
        if (m_isActive != value)
        {
          m_isActive = value;
          if (m_isActive)
          {
            // The flag makes ViewLoaded fire on the first activation only; later
            // deactivate/activate cycles skip it.
            if (!m_alreadyLoaded)
            {
              m_alreadyLoaded = true;
              OnViewLoaded();
            }
            OnViewActivated(); ;
          }
          else
          {
            OnViewDeactivated();
          }
          // Both notifications go out after the load and activation hooks, so handlers see the
          // view already loaded.
          OnPropertyChanged("IsActive");
          OnIsActiveChanged();
        }
      }
    }

    [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "That's what the event is raised by this method...")]
    private void OnIsActiveChanged()
    {
      EventHandler handler = IsActiveChanged;
      if (handler != null)
      {
        handler(this, EventArgs.Empty);
      }
    }

    protected virtual void OnViewActivated()
    {
    }

    protected virtual void OnViewDeactivated()
    {
    }

    protected virtual void OnViewLoaded()
    {
      EventHandler<EventArgs> handler = ViewLoaded;
      if (handler != null)
      {
        handler(this, EventArgs.Empty);
      }
    }


    public event EventHandler IsActiveChanged;

    #endregion

    public IRegionManager RegionManager
    {
      get;
      set;
    }

    #region IView Members 

    public object Control
    {
      get
      {
        return null;
      }
    }

    public bool CloseView(bool force)
    {
      CancelEventArgs e = new CancelEventArgs();
      OnViewClosing(e);
      // Any ViewClosing handler can veto by setting Cancel; with no subscribers the result is
      // true.
      if (e.Cancel)
      {
        return false;
      }
      return true;

    }

    public event EventHandler<EventArgs> ViewLoaded;

    public event CancelEventHandler ViewClosing;

    public string Caption
    {
      get;
      set;
    }

    public virtual Image IconImage
    {
      get
      {
        return null;
      }
    }

    #endregion

    #endregion


    public int FormId
    {
      get
      {
        return m_formId;
      }
    }

    public void UpdateSize()
    {
      m_dispoClassicService.ResizeForm(FormId);
    }


    /// <summary>
    /// Handle passed to the service on the last attach; IntPtr.Zero means nothing is attached.
    /// </summary>
    IntPtr m_handle;

    public void DetachFromCom()
    {
      // A call with nothing attached does nothing, and clearing the handle keeps a second call
      // from closing the form again.
      if (m_handle != IntPtr.Zero)
      {
        m_dispoClassicService.CloseForm(FormId, m_handle);
        m_handle = IntPtr.Zero;
      }
    }

    public void AttachToCom(IntPtr handle)
    {
      if (handle == IntPtr.Zero)
      {
        // A zero handle would be read as "not attached" by DetachFromCom, so it is rejected here.
        throw new ArgumentException("handle is 0", "handle");
      }
      //first detach the old one, if any
      if (m_handle != IntPtr.Zero)
      {
        DetachFromCom();
      }
      //then attach the new one.
      m_dispoClassicService.OpenForm(FormId, handle);
      // The handle is stored only after OpenForm returns, so if OpenForm throws, the view stays
      // detached.
      m_handle = handle;
    }

    private void OnViewClosing(CancelEventArgs e)
    {
      var handler = ViewClosing;
      if (handler != null)
      {
        handler(this, e);
      }
    }

    internal class ViewNameGenerator : IViewNameGenerator
    {
      /// <summary>
      /// Only single-instance views get a name: Id "orders" with formid 7 gives "orders:7", with no
      /// formid just "orders", and a view that is not single-instance gets null.
      /// </summary>
      public string GetViewName(IViewConfiguration viewConfiguration)
      {
        if (!viewConfiguration.SingleInstance)
        {
          return null;
        }
        object formid;
        if (!viewConfiguration.PropertyBag.TryGetValue("formid", out formid))
        {
          return viewConfiguration.Id;
        }
        return viewConfiguration.Id + ":" + formid;
      }
    }

    #region IConfigurable<IViewConfiguration> Members

    public void Configure(IViewConfiguration configuration)
    {
      object formid;
      if (!configuration.PropertyBag.TryGetValue("formid", out formid))
      {
        return;
      }
      // A missing formid leaves the current id unchanged, and the unboxing cast throws
      // InvalidCastException unless the bag holds a boxed int.
      m_formId = (int)formid;
    }

    #endregion
  }
}
