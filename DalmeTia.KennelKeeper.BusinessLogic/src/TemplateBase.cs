/*
 * Base for templates. Subclasses supply the display text, data store registration, default data,
 * the dog settings wizard, website generation and exit handling. The base itself holds the
 * template-info event, a version fixed at 1, and upgrade handling that rejects every version.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public abstract class TemplateBase : ITemplate
	{
		public abstract string DisplayName { get; }
		public abstract string Description { get; }
		public abstract Type TemplateConfigurationWizardType { get; }
		public abstract void RegisterDataStores(DalmeTia.KennelKeeper.DataModel.EntityController entityController);
		public abstract void CreateDefaultData();
		public abstract Wizard GetDogSettingsWizard(Dog dog);
		public abstract List<UploadFileInfo> GenerateWebsiteForUpload(GenerateWebsiteForUploadProgressCallBack generateWebsiteForUploadProgressCallBack);
		public abstract void NotifyAppExit();

		private EventHandler<TemplateEventArgs> _templateDataInfo;

		public void TemplateInfoChanged(TemplateEventArgs e)
		{
			Utility.FireEvent(_templateDataInfo, this, e);
		}

		public event EventHandler<TemplateEventArgs> TemplateDataInfo
		{
			// Add and remove are synchronized on the instance, so concurrent subscribers cannot
			// overwrite each other's handlers. TemplateInfoChanged raises the event through
			// Utility.FireEvent.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_templateDataInfo += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_templateDataInfo -= value;
			}
		}

		public abstract IHandlers GetHandlers { get; }

		public int Version
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// Does nothing unless a subclass overrides it.
		/// </summary>
		public virtual void CreateDatabaseStructure()
		{
		}

		/// <summary>
		/// No upgrade path exists. Any version passed in, including 1, throws
		/// ArgumentOutOfRangeException with the number in its text.
		/// </summary>
		public void UpgradeDatabaseFrom(int version)
		{
			throw new ArgumentOutOfRangeException(
				string.Format(
					System.Globalization.CultureInfo.InvariantCulture,
					"This version of the CategorizedTemplate plugin does not support version {0}.",
						version));
		}
	}
}
