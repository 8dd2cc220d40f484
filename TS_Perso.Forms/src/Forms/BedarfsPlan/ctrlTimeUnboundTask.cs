/*
 * A task editor that either creates a new time-span task or updates one passed to its constructor.
 * The default constructor limits both date pickers to the base period and loads templates for the
 * daily-task production in the Dispo module. The task constructor runs the default constructor
 * first, then fills in the controls and locks the template choice. GetTask reads the controls
 * back. Updating saves the Auff and returns the same task. Creating saves a new Auff but returns
 * the new task without calling Save on it here.
 */
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Forms.BedarfsPlan
{
	/// <summary>
	/// User control to edit a task with its start and end time.
	/// </summary>
	public partial class ctrlTimeUnBoundTask : UserControl, ITaskEditor
	{
		#region [ Properties ]

		public Control Control
		{
			get
			{
				return this;
			}
		}

		public string Caption
		{
			get { return Jalbeno.Perso.Forms.Properties.Resources.ctrlTimeUnBoundTask_Caption; }
		}

		public string Description
		{
			get { return Jalbeno.Perso.Forms.Properties.Resources.ctrlTimeUnBoundTask_Description; }
		}

		/// <summary>
		/// Gets the task of this control.
		/// </summary>
		/// <returns>The Task that will be created by this Control.</returns>
		public ts_DataAuffTechAufgabe GetTask()
		{
			// Both the update and create paths need a template. Without one, GetTask warns,
			// focuses the combo and returns null.
			if(cboTemplate.SelectedItem == null)
			{
				IMessageService messageService = Dependency.Resolve<IMessageService>();
				messageService.ShowWarning(Jalbeno.Perso.Forms.Properties.Resources.ctrlTimeUnBoundTask_ChooseTemplateWarning);
				cboTemplate.Focus();

				return null;
			}

			// 1. is it just update?
			if(m_task != null)
			{
				m_task.Beschreibung = txtDescription.Text;
				m_task.Auff.Start = dtpStart.Value;
				m_task.Auff.End = dtpEnd.Value;
				// The duration is stored in minutes, taken from the picker's TotalMinutes.
				m_task.IntendedDuration = ctrlHourMinutePicker.TotalMinutes;
				
				string message;
				// Only the Auff is saved here. A failure surfaces as an exception that carries the
				// save message.
				if(!m_task.Auff.Save(out message))
					throw new System.Exception(message);

				return m_task;
			}
			else // no task was given; create new
			{
				// first create auff
				string message;
				ts_DataAuff auff = m_actDAL.GetNew();
				auff.IsTimeSpan = true;
				auff.Stueck = ts_DataStueck_C.GetDailyTaskProduction();
				auff.Start = dtpStart.Value;
				auff.End = dtpEnd.Value;
				auff.AuffTyp = ts_DataAuffTyp_C.GetDailyTaskActivityType();
				// The Auff is saved before the task is built, so the task is linked to an already
				// saved Auff.
				if(!auff.Save(out message))
					throw new System.Exception(message);

				// then create task
				ts_DataAuffTechAufgabe newObject = m_taskDAL.GetNew();
				newObject.Auff = auff;
				newObject.BesetzungStd = cboTemplate.SelectedItem as ts_DataBesetzungStd;
				newObject.Beschreibung = txtDescription.Text;
				newObject.IntendedDuration = ctrlHourMinutePicker.TotalMinutes;
				// The task's workgroup is copied from the chosen template.
				newObject.ABGruppe = ((ts_DataBesetzungStd)(cboTemplate.SelectedItem)).ABGruppe;

				return newObject;
			}
		}
		#endregion


		#region [ Constructors ]

		public ctrlTimeUnBoundTask()
		{
			InitializeComponent();

			// These limits come before the design-mode return, so they also apply in the designer.
			this.dtpEnd.MaxDate = ts_DateTime.BaseDatePeriod.End;
			this.dtpStart.MaxDate = ts_DateTime.BaseDatePeriod.End;
			this.dtpEnd.MinDate = ts_DateTime.BaseDatePeriod.Start;
			this.dtpStart.MinDate = ts_DateTime.BaseDatePeriod.Start;

			// Everything below needs the active connection, so the designer skips it.
			if(DesignUtilities.InDesignMode)
				return;

			this.m_taskDAL = new ts_DataAuffTechAufgabe_C(ts_evt.aktConnection, -1);
			this.m_actDAL = new ts_DataAuff_C(ts_evt.aktConnection, -1);
			
			m_roleFilter = new RoleFilter()
			{
				Productions = new ts_DataStueck[] { ts_DataStueck_C.GetDailyTaskProduction() }
				, Modul = ts_Module.Dispo
			};

			this.m_taskTemplates = new ts_DataBesetzungStd_C(ts_evt.aktConnection, m_roleFilter);
			this.cboTemplate.DataSource = this.m_taskTemplates;
			this.cboTemplate.DisplayMember = "DisplayString";
			cboTemplate.ColumnNames = "Rolle, ABGruppe";
			cboTemplate.ColumnWidths = "80, 80";
		}
		public ctrlTimeUnBoundTask(ts_DataAuffTechAufgabe task)
			:
			this()
		{
			this.m_task = task;
			
			// When an existing task is edited, its template is fixed.
			cboTemplate.Enabled = false;
			cboTemplate.SelectedItem = task.BesetzungStd;
			txtDescription.Text = task.Beschreibung;
			ctrlHourMinutePicker.TotalMinutes = task.IntendedDuration;
			// The task's start and end must lie within the base period, or the DateTimePicker
			// rejects the value.
			dtpStart.Value = task.Auff.Start;
			dtpEnd.Value = task.Auff.End;
		}
		#endregion
		
		#region [ Fields ]

		readonly ts_DataAuffTechAufgabe_C m_taskDAL;
		/// <summary>
		/// Null selects the create path in GetTask. Otherwise GetTask updates this task.
		/// </summary>
		readonly ts_DataAuffTechAufgabe m_task;
		readonly ts_DataAuff_C m_actDAL;
		readonly ts_DataBesetzungStd_C m_taskTemplates;
		readonly RoleFilter m_roleFilter;

		#endregion
	}
}
