/*
 * Dialog that creates one task. On Load it picks a task editor by TaskType and shows that editor's
 * caption, description and control. On OK it takes the task from the editor and saves it. The
 * caller sets the public properties before showing the form, because Load reads them; after an OK
 * result the saved task is in Task.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;


namespace Jalbeno.Perso.Forms.BedarfsPlan
	{
	public partial class frmAddNewTask : Form
		{
		private readonly IMessageService m_messageService;
		/// <summary>
		/// Set in the Load handler; btnOK_Click relies on it having been set there.
		/// </summary>
		private ITaskEditor m_taskEditor;


		public frmAddNewTask()
			{
			this.InitializeComponent();
			m_messageService = Dependency.Resolve<IMessageService>();
			}

		public TaskType TaskType { get; set; }
		public DateTime Day { get; set; }
		public bool AllowChooseABGruppe = true; 
		public ts_DataDienstplanArten Department { get; set; }
		public ts_DataAuffTechAufgabe Task { get; private set; }
		public ts_DataBesetzungStd TaskTemplate { get; set; } 
		public string TaskText { private get; set; } 
		/// <summary>
		/// Passed to the daily editor divided by 60 as whole hours, e.g. 90 gives Hours = 1 by
		/// integer division.
		/// </summary>
		public int Lengh { get; set; } 


		private void btnCancel_Click(object sender, EventArgs e)
			{
			DialogResult = DialogResult.Cancel;
			Close();
			}

		private void btnOK_Click(object sender, EventArgs e)
			{
			try
				{
				Task = m_taskEditor.GetTask();
				// A null task returns without closing the dialog or showing an error.
				if (Task == null)
					return;

				string message;
				// A failed save is raised as an exception, so the catch below shows the message
				// and the dialog stays open.
				if (!Task.Save(out message))
					throw new Exception(message);

				DialogResult = DialogResult.OK;
				Close();
				}
			catch (Exception exception)
				{
				m_messageService.ShowError(exception);
				}
			}

		private void frmAddNewTask_Load(object sender, EventArgs e)
			{
			switch (TaskType)
				{
				case TaskType.DailyTask:
					var dailyTaskEditor = new ctrlDailyTasks(Day, Department,TaskText)
						{
						AllowSelectABGruppe = AllowChooseABGruppe,
						Hours = Lengh/60,
						SelectedTemplate =  TaskTemplate
						};
					m_taskEditor = dailyTaskEditor;
					break;

				case TaskType.UnboundTask:
					var unboundTaskEditor = new ctrlTimeUnBoundTask();
					m_taskEditor = unboundTaskEditor;
					break;
				}
            
       

			lblCaption.Text = m_taskEditor.Caption;
			lblDescription.Text = m_taskEditor.Description;

			var control = m_taskEditor.Control;
			pnlMiddle.Controls.Add(control);
			control.Dock = DockStyle.Fill;
			}
		}
	}
