// A small working replacement of the bound Java library, under its Java names so that the VM
// stand-in finds it: only the Java members that the binding calls, and onDrawOver.
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace com.lorletra.stickyheadersrecyclerview
{
	public class StickyRecyclerHeadersDecoration
	{
		readonly IJavaObject adapter;
		readonly IntPtr adapter_class;
		readonly Dictionary<long, View> headers = new ();
		readonly Dictionary<int, Rect> drawn = new ();

		public StickyRecyclerHeadersDecoration (IJavaObject adapter)
		{
			this.adapter = adapter;
			adapter_class = JNIEnv.GetObjectClass (adapter.Handle);
		}

		IntPtr Method (string name, string signature) => JNIEnv.GetMethodID (adapter_class, name, signature);

		long HeaderId (int position) => JNIEnv.CallLongMethod (adapter.Handle, Method ("getHeaderId", "(I)J"), new JValue (position));

		// One header view a header id, made and bound by the adapter.
		public View getHeaderView (RecyclerView parent, int position)
		{
			long id = HeaderId (position);
			if (!headers.TryGetValue (id, out View header)) {
				var holder = Java.Lang.Object.GetObject<RecyclerView.ViewHolder> (JNIEnv.CallObjectMethod (adapter.Handle, Method ("onCreateHeaderViewHolder", "(Landroid/view/ViewGroup;)Landroidx/recyclerview/widget/RecyclerView$ViewHolder;"), new JValue (parent)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.CallVoidMethod (adapter.Handle, Method ("onBindHeaderViewHolder", "(Landroidx/recyclerview/widget/RecyclerView$ViewHolder;I)V"), new JValue (holder), new JValue (position));
				headers [id] = header = holder.ItemView;
			}
			return header;
		}

		public void invalidateHeaders () => headers.Clear ();

		// Each item that starts a header group gets its header right above it; the first visible
		// item's header sticks at the top until the next header pushes it up.
		public void onDrawOver (RecyclerView parent)
		{
			drawn.Clear ();
			int next = int.MaxValue;
			for (int i = parent.ChildCount - 1; i >= 0; i--) {
				View child = parent.GetChildAt (i);
				int position = parent.GetChildAdapterPosition (child);
				if (i > 0 && position > 0 && HeaderId (position - 1) == HeaderId (position))
					continue;
				View header = getHeaderView (parent, position);
				int top = child.Top - header.MinimumHeight;
				if (i == 0)
					top = Math.Min (Math.Max (top, 0), next - header.MinimumHeight);
				header.Layout (0, top, parent.Width, top + header.MinimumHeight);
				drawn [position] = new Rect (0, top, parent.Width, top + header.MinimumHeight);
				next = top;
			}
		}

		public int findHeaderPositionUnder (int x, int y)
		{
			foreach (var (position, bounds) in drawn)
				if (bounds.Contains (x, y))
					return position;
			return -1;
		}
	}
}

namespace com.lorletra.stickyheadersrecyclerview.util
{
	public class LinearLayoutOrientationProvider
	{
		public int getOrientation (RecyclerView recyclerView) => ((LinearLayoutManager) recyclerView.GetLayoutManager ()).Orientation;

		public bool isReverseLayout (RecyclerView recyclerView) => ((LinearLayoutManager) recyclerView.GetLayoutManager ()).ReverseLayout;
	}
}
