/*
 * Drives the bound classes end to end: each test builds a decoration over one shared adapter of
 * five names and lays a list out so that headers are placed. The tests then check header views,
 * hit testing, invalidation, the orientation provider, and subclasses that call base members.
 */
using Android.Content;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Lorletra.StickyHeadersRecyclerview;
using Lorletra.StickyHeadersRecyclerview.Util;
using Xunit;

// One class, so that the tests take turns on the stand-in VM's one heap.
public class BindingTests
{
	static readonly Context context = new Context ();
	static readonly NamesAdapter adapter = new NamesAdapter (new [] { "Anna", "Alice", "Bob", "Bella", "Carl" });

	// Items 20 high and headers 10: A above item 0, B above item 2, C above item 4.
	static RecyclerView LaidOut (StickyRecyclerHeadersDecoration decoration)
	{
		var list = new RecyclerView (context);
		list.SetAdapter (adapter);
		list.SetLayoutManager (new LinearLayoutManager (context, LinearLayoutManager.Vertical, false));
		list.AddItemDecoration (decoration);
		list.Layout (0, 0, 100, 200);
		return list;
	}

	[Fact]
	public void ItemsOfOneHeaderIdShareTheHeaderThatTheAdapterMakes ()
	{
		var decoration = new StickyRecyclerHeadersDecoration (adapter);
		var list = LaidOut (decoration);
		var header = (TextView) decoration.GetHeaderView (list, 0);
		Assert.Equal ("A", header.Text);
		// Alice shares Anna's header id, so the view made for item 0 comes back unchanged.
		Assert.Same (header, decoration.GetHeaderView (list, 1));
		Assert.Equal ("B", ((TextView) decoration.GetHeaderView (list, 2)).Text);
	}

	[Fact]
	public void FindsTheHeaderUnderAPointAndTheStickyOneAfterAScroll ()
	{
		var decoration = new StickyRecyclerHeadersDecoration (adapter);
		var list = LaidOut (decoration);
		// Header A is clamped from -10 to 0..10, B sits at 30..40 above Bob and C at 70..80 above
		// Carl, so y 10 misses every header.
		Assert.Equal (0, decoration.FindHeaderPositionUnder (0, 0));
		Assert.Equal (2, decoration.FindHeaderPositionUnder (0, 30));
		Assert.Equal (4, decoration.FindHeaderPositionUnder (0, 70));
		Assert.Equal (-1, decoration.FindHeaderPositionUnder (0, 10));
		list.ScrollBy (0, 25);
		// Item 1 is first now: its header A sticks at the top, pushed up to -5 by B at 5.
		Assert.Equal (1, decoration.FindHeaderPositionUnder (0, 0));
		Assert.Equal (-5, decoration.GetHeaderView (list, 1).Top);
		// Bob now starts at 15 and Carl at 55, putting B at 5..15 and C at 45..55.
		Assert.Equal (2, decoration.FindHeaderPositionUnder (0, 7));
		Assert.Equal (4, decoration.FindHeaderPositionUnder (0, 50));
	}

	[Fact]
	public void InvalidateHeadersMakesAndBindsTheHeaderAfresh ()
	{
		var decoration = new StickyRecyclerHeadersDecoration (adapter);
		var list = LaidOut (decoration);
		var before = decoration.GetHeaderView (list, 0);
		decoration.InvalidateHeaders ();
		var after = (TextView) decoration.GetHeaderView (list, 0);
		// The cache was cleared, so the adapter made a new view, and the A shows it was bound as
		// well.
		Assert.NotSame (before, after);
		Assert.Equal ("A", after.Text);
	}

	[Fact]
	public void OrientationProviderReadsTheListsLinearLayoutManager ()
	{
		var provider = new LinearLayoutOrientationProvider ();
		var list = new RecyclerView (context);
		list.SetLayoutManager (new LinearLayoutManager (context, LinearLayoutManager.Vertical, false));
		Assert.Equal (LinearLayoutManager.Vertical, provider.GetOrientation (list));
		Assert.False (provider.IsReverseLayout (list));
		// Replacing the layout manager changes both answers, so the provider reads the list's
		// current manager on each call.
		list.SetLayoutManager (new LinearLayoutManager (context, LinearLayoutManager.Horizontal, true));
		Assert.Equal (LinearLayoutManager.Horizontal, provider.GetOrientation (list));
		Assert.True (provider.IsReverseLayout (list));
	}

	class ShiftedProvider : LinearLayoutOrientationProvider
	{
		public override int GetOrientation (RecyclerView p0) => 10 + base.GetOrientation (p0);
	}

	class SubclassedDecoration : StickyRecyclerHeadersDecoration
	{
		public SubclassedDecoration (IStickyRecyclerHeadersAdapter adapter) : base (adapter)
		{
		}
	}

	[Fact]
	public void SubclassesThatCallTheBaseGetTheJavaAnswers ()
	{
		var list = new RecyclerView (context);
		list.SetLayoutManager (new LinearLayoutManager (context, LinearLayoutManager.Vertical, false));
		// 11 is 10 plus Vertical's 1: the base call reached the Java method rather than coming
		// back into this override.
		Assert.Equal (11, new ShiftedProvider ().GetOrientation (list));
		var decoration = new SubclassedDecoration (adapter);
		list = LaidOut (decoration);
		// A subclass with no overrides still has its Java onDrawOver run on layout, so headers are
		// placed as for the plain decoration.
		Assert.Equal (2, decoration.FindHeaderPositionUnder (0, 30));
		Assert.Equal ("B", ((TextView) decoration.GetHeaderView (list, 2)).Text);
	}
}
