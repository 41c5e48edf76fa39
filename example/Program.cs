// The binding as an app uses it: a list of names with a sticky header for each first letter.
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lorletra.StickyHeadersRecyclerview;
using Lorletra.StickyHeadersRecyclerview.Util;

// Each argument becomes one list item, in the given order, so with none there is nothing to show
// and only the usage text is printed.
if (args.Length == 0) {
	Console.WriteLine ("usage: dotnet run --project example -- NAME...");
	return;
}
var context = new Context ();
var list = new RecyclerView (context);
var adapter = new NamesAdapter (args);
list.SetAdapter (adapter);
list.SetLayoutManager (new LinearLayoutManager (context, LinearLayoutManager.Vertical, false));
// The decoration takes the same adapter the list shows, since it asks that adapter for header ids
// and header views by item position.
var decoration = new StickyRecyclerHeadersDecoration (adapter);
list.AddItemDecoration (decoration);
// Laying out the list also runs its decorations, which places the headers that PrintHeaders then
// looks for.
list.Layout (0, 0, 100, 200);
PrintHeaders ("laid out");
list.ScrollBy (0, 25);
PrintHeaders ("scrolled by 25");
var provider = new LinearLayoutOrientationProvider ();
Console.WriteLine ($"orientation {provider.GetOrientation (list)}, reverse layout {provider.IsReverseLayout (list)}");
var header = decoration.GetHeaderView (list, 0);
// Dropping the decoration's cached header views makes the next GetHeaderView create and bind a new
// one, so the comparison prints True.
decoration.InvalidateHeaders ();
Console.WriteLine ($"after InvalidateHeaders, a new header view: {header != decoration.GetHeaderView (list, 0)}");

void PrintHeaders (string when)
{
	Console.WriteLine (when + ", headers down the left edge:");
	// Samples every 10 pixels, the header height, at x 0, so any header lying fully inside the
	// list is hit at least once.
	for (int y = 0; y < list.Height; y += 10) {
		int position = decoration.FindHeaderPositionUnder (0, y);
		if (position >= 0)
			Console.WriteLine ($"  y {y}: item {position}, header {((TextView) decoration.GetHeaderView (list, position)).Text}");
	}
}

// Items are 20 high, headers 10; items with one first letter share a header.
public class NamesAdapter : RecyclerView.Adapter, IStickyRecyclerHeadersAdapter
{
	readonly string [] names;

	public NamesAdapter (string [] names)
	{
		this.names = names;
	}

	public override int ItemCount => names.Length;

	public override RecyclerView.ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType) => Holder (parent, 20);

	public override void OnBindViewHolder (RecyclerView.ViewHolder holder, int position) => ((TextView) holder.ItemView).Text = names [position];

	/// <summary>
	/// The header id is the code of the first character, so names that share a first letter (case
	/// counts) share a header; every name needs at least one character.
	/// </summary>
	public long GetHeaderId (int position) => names [position] [0];

	public RecyclerView.ViewHolder OnCreateHeaderViewHolder (ViewGroup parent) => Holder (parent, 10);

	public void OnBindHeaderViewHolder (RecyclerView.ViewHolder holder, int position) => ((TextView) holder.ItemView).Text = names [position] [..1];

	static RecyclerView.ViewHolder Holder (ViewGroup parent, int height)
	{
		var view = new TextView (parent.Context);
		view.SetMinimumHeight (height);
		return new RecyclerView.ViewHolder (view);
	}
}
