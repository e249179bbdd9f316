/*
 * Tests drive a StandardRaterBase subclass whose getters read the static SessionInfo counters,
 * checking when trigger "show_apprater_1" may show and which answers stop it. The constructor
 * zeroes the counters at session 1 and calls Init on the singleton again, so each test starts from
 * the same state.
 */
using MIVEFEN.Rater.Example;
using MIVEFEN.Rater.Standard;
using Xunit;

/// <summary>
/// A rater with no config URL (so the defaults hold) and a window that is always there.
/// </summary>
public class TestRater : StandardRaterBase<TestRater>
{
	public int shown;

	public override void Init()
	{
		// The last two delegates report the window as always there and count each show in shown,
		// so Show can be asserted without any window.
		Init(() => SessionInfo.Session, () => SessionInfo.GameCounter, () => SessionInfo.GameBalance, () => SessionInfo.WonInARow,
			() => true, () => shown++);
	}
}

public class RaterTests
{
	const string Trigger = "show_apprater_1";

	public RaterTests()
	{
		TestWorld.Fresh();
		SessionInfo.Session = 1;
		SessionInfo.GameCounter = 0;
		SessionInfo.GameBalance = 0;
		SessionInfo.WonInARow = 0;
		TestRater.Instance.Init();
	}

	/// <summary>Default minimums: session 2, 3 games, balance 1, 1 win in a row.</summary>
	static void MeetTheMinimums()
	{
		SessionInfo.Session = 2;
		SessionInfo.GameCounter = 3;
		SessionInfo.GameBalance = 1;
		SessionInfo.WonInARow = 1;
	}

	[Fact]
	public void ATriggerShowsOnceItsMinimumsAreReachedAndOnceASession()
	{
		SessionInfo.Session = 2;
		SessionInfo.GameCounter = 3;
		SessionInfo.GameBalance = 1;
		Assert.False(TestRater.Instance.CanShow(Trigger));

		// WonInARow is the last default minimum still unmet, so CanShow turns true only once it
		// reaches 1.
		SessionInfo.WonInARow = 1;
		Assert.True(TestRater.Instance.CanShow(Trigger));

		TestRater.Instance.Show(Trigger);
		Assert.Equal(1, TestRater.Instance.shown);
		Assert.False(TestRater.Instance.CanShow(Trigger));
		// Moving to a new session number lets the trigger show again after its once-per-session
		// limit.
		SessionInfo.Session = 3;
		Assert.True(TestRater.Instance.CanShow(Trigger));
	}

	[Fact]
	public void AHighAnswerStopsTheRater()
	{
		MeetTheMinimums();
		TestRater.Instance.HighAction();
		Assert.False(TestRater.Instance.CanShow(Trigger));
	}

	[Fact]
	public void ThreeLaterAnswersStopTheRater()
	{
		// Two NoAction answers still allow showing, and the third stops the rater.
		MeetTheMinimums();
		TestRater.Instance.NoAction();
		TestRater.Instance.NoAction();
		Assert.True(TestRater.Instance.CanShow(Trigger));
		TestRater.Instance.NoAction();
		Assert.False(TestRater.Instance.CanShow(Trigger));
	}
}
