// Stand-in for the maker's framework library (Pridevex.Framework), which cannot be had here: a BindingList whose
// change notifications run on the thread of Ctx (the UI thread), so other threads may change a list a grid is bound to.
using System.ComponentModel;
using System.Threading;

namespace Pridevex.Framework
{
	public class ObservableCollection<T> : BindingList<T>
	{
		private SynchronizationContext mCtx;

		public SynchronizationContext Ctx
		{
			get { return mCtx; }
			set { mCtx = value; }
		}

		protected override void OnListChanged(ListChangedEventArgs e)
		{
			SynchronizationContext ctx = mCtx;
			if (ctx == null || SynchronizationContext.Current == ctx)
				base.OnListChanged(e);
			else
				ctx.Send(delegate { base.OnListChanged(e); }, null);
		}
	}
}
