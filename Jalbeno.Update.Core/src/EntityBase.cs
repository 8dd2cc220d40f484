/*
 * Base for entities that record whether they have changed and that raise property change
 * notifications. Subclasses call OnDataStateChanged from their setters. The first such call moves
 * EntityState away from Unchanged, which IsDirty then reports, and both the changed property and
 * EntityState raise PropertyChanged.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Jalbeno.Update.Core
{
	public abstract class EntityBase : INotifyPropertyChanged
	{
		private EntityState m_entityState;

		/// <summary>
		/// Indicate whether this instance have been changed after its creation
		/// </summary>
		[XmlIgnore]
		public bool IsDirty
		{
			get { return this.EntityState != EntityState.Unchanged; }
		}

		/// <summary>
		/// Get the current state of the entity
		/// </summary>
		[XmlIgnore]
		public EntityState EntityState
		{
			get { return m_entityState; }
			protected set
			{
				if (value != m_entityState)
				{
					m_entityState = value;
					OnPropertyChanged("EntityState");
				}
			}
		}

		/// <summary>
		/// Only the first change is recorded: once the state is no longer Unchanged, later calls
		/// keep it, so a second change with a different state leaves the first state in place.
		/// </summary>
		protected virtual void OnDataStateChanged(EntityState dataState, string propertyName)
		{
			OnPropertyChanged(propertyName);

			if (this.EntityState == EntityState.Unchanged)
				this.EntityState = dataState;
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			// A null property name raises nothing.
			if (PropertyChanged != null && propertyName != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion
	}
}
