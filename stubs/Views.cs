// Stand-in for the few Android and AndroidX classes that the binding and its callers touch.
// Each is its own Java peer; a RecyclerView lays its items one under another and then calls
// each decoration's Java onDrawOver.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Content
{
	/// <summary>
	/// Context here is concrete and can be made with new, while Android's Context is abstract.
	/// </summary>
	public class Context : Java.Lang.Object
	{
	}
}

namespace Android.Graphics
{
	public record Rect (int Left, int Top, int Right, int Bottom)
	{
		public bool Contains (int x, int y) => x >= Left && x < Right && y >= Top && y < Bottom;
	}
}

namespace Android.Views
{
	public class View : Java.Lang.Object
	{
		public View (Context context)
		{
			Context = context;
		}

		public Context Context { get; }
		public int Left { get; private set; }
		public int Top { get; private set; }
		public int Right { get; private set; }
		public int Bottom { get; private set; }
		public int Width => Right - Left;
		public int Height => Bottom - Top;

		// The stand-in measures a view at its minimum height.
		public int MinimumHeight { get; private set; }

		public void SetMinimumHeight (int minHeight) => MinimumHeight = minHeight;

		public virtual void Layout (int l, int t, int r, int b)
		{
			Left = l;
			Top = t;
			Right = r;
			Bottom = b;
		}
	}

	public class ViewGroup : View
	{
		readonly List<View> children = new ();

		public ViewGroup (Context context) : base (context)
		{
		}

		public int ChildCount => children.Count;

		public View GetChildAt (int index) => children [index];

		public void AddView (View child) => children.Add (child);

		public void RemoveAllViews () => children.Clear ();
	}
}

namespace Android.Widget
{
	public class TextView : View
	{
		public TextView (Context context) : base (context)
		{
		}

		public string Text { get; set; }
	}
}

namespace AndroidX.RecyclerView.Widget
{
	public class RecyclerView : ViewGroup
	{
		public abstract class Adapter : Java.Lang.Object
		{
			public abstract int ItemCount { get; }
			public abstract ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType);
			public abstract void OnBindViewHolder (ViewHolder holder, int position);
		}

		public class ViewHolder : Java.Lang.Object
		{
			public ViewHolder (View itemView)
			{
				ItemView = itemView;
			}

			public View ItemView { get; }
		}

		public abstract class LayoutManager : Java.Lang.Object
		{
		}

		public abstract class ItemDecoration : Java.Lang.Object
		{
			protected ItemDecoration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}

		readonly List<ItemDecoration> decorations = new ();
		readonly Dictionary<View, int> positions = new ();
		Adapter adapter;
		LayoutManager layout;
		int scrolled;

		public RecyclerView (Context context) : base (context)
		{
		}

		public void SetAdapter (Adapter adapter) => this.adapter = adapter;

		public void SetLayoutManager (LayoutManager layout) => this.layout = layout;

		public LayoutManager GetLayoutManager () => layout;

		public void AddItemDecoration (ItemDecoration decor) => decorations.Add (decor);

		public int GetChildAdapterPosition (View child) => positions.GetValueOrDefault (child, -1);

		public void ScrollBy (int x, int y)
		{
			// Only the vertical offset is kept and x is ignored, even for a horizontal layout
			// manager.
			scrolled += y;
			Layout (Left, Top, Right, Bottom);
		}

		public override void Layout (int l, int t, int r, int b)
		{
			base.Layout (l, t, r, b);
			RemoveAllViews ();
			positions.Clear ();
			// Every layout makes and binds a fresh holder for each visible item and stacks items
			// vertically whatever the layout manager says, where RecyclerView recycles holders and
			// lets its layout manager place them.
			for (int position = 0, top = -scrolled; position < adapter.ItemCount && top < Height; position++) {
				var holder = adapter.OnCreateViewHolder (this, 0);
				adapter.OnBindViewHolder (holder, position);
				View child = holder.ItemView;
				int bottom = top + child.MinimumHeight;
				if (bottom > 0) {
					child.Layout (0, top, Width, bottom);
					AddView (child);
					positions [child] = position;
				}
				top = bottom;
			}
			foreach (var decor in decorations)
				JNIEnv.CallVoidMethod (decor.Handle, JNIEnv.GetMethodID (JNIEnv.GetObjectClass (decor.Handle), "onDrawOver", "(Landroidx/recyclerview/widget/RecyclerView;)V"), new JValue (this));
		}
	}

	public class LinearLayoutManager : RecyclerView.LayoutManager
	{
		public const int Horizontal = 0;
		public const int Vertical = 1;

		public LinearLayoutManager (Context context, int orientation, bool reverseLayout)
		{
			Orientation = orientation;
			ReverseLayout = reverseLayout;
		}

		public int Orientation { get; }
		public bool ReverseLayout { get; }
	}
}
