using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

namespace CIP.CIPCMPM
{
	[DesignerCategory("code")]
	[GeneratedCode("System.Web.Services", "4.0.30319.1")]
	[DebuggerStepThrough]
	public class CMPMGetCMFListCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		internal CMPMGetCMFListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
			: base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public TResult Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return (TResult)this.results[0];
			}
		}

		public TCMF[] Companies
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return (TCMF[])this.results[1];
			}
		}
	}

	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[GeneratedCode("System.Web.Services", "4.0.30319.1")]
	public class CMPMGetLocationsCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		internal CMPMGetLocationsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
			: base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public TResult Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return (TResult)this.results[0];
			}
		}

		public TLocations[] Locations
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return (TLocations[])this.results[1];
			}
		}
	}

	[DesignerCategory("code")]
	[DebuggerStepThrough]
	[GeneratedCode("System.Web.Services", "4.0.30319.1")]
	public class GetCIPInventoryStatusListCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		internal GetCIPInventoryStatusListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
			: base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public TResult Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return (TResult)this.results[0];
			}
		}

		public TStatusList[] InvStatusList
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				return (TStatusList[])this.results[1];
			}
		}
	}
}
