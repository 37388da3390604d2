namespace Audit_trial1
{
	[Microsoft.VisualStudio.Tools.Applications.Contract.EntryPointAttribute(0)]
	public sealed partial class FormCode : Microsoft.Office.InfoPath.XmlFormHostItem
	{
		internal Microsoft.Office.InfoPath.Application Application;
		internal Microsoft.Office.InfoPath.EventManager EventManager;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerNonUserCode]
		public FormCode(System.AddIn.Contract.Collections.IRemoteArgumentArrayContract initArgs)
			: base(initArgs)
		{
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerNonUserCode]
		protected override string PrimaryCookie
		{
			get
			{
				return "XmlForm";
			}
		}

		public event System.EventHandler Startup;

		public event System.EventHandler Shutdown;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void OnStartup()
		{
			base.OnStartup();
			this.Application = (Microsoft.Office.InfoPath.Application)base.GetHostObject("Microsoft.Office.InfoPath.Application", "Application");
			this.EventManager = (Microsoft.Office.InfoPath.EventManager)base.GetHostObject("Microsoft.Office.InfoPath.EventManager", "EventManager");
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void FinishInitialization()
		{
			base.FinishInitialization();
			this.InternalStartup();
			if (this.Startup != null)
			{
				this.Startup(this, System.EventArgs.Empty);
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void OnShutdown()
		{
			if (this.Shutdown != null)
			{
				this.Shutdown(this, System.EventArgs.Empty);
			}
			base.OnShutdown();
		}
	}
}
