/*
 * Checks that selectedstats sets Time.timeScale from pGamestate: 0 for pause and wave, 1 for
 * running, unchanged for dead and upgrade. Tests share static state, so they run one at a time.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GlobalVarTests
{
	[Theory]
	[InlineData (globalVar.gamestate.pause, 1f, 0f)]
	[InlineData (globalVar.gamestate.wave, 1f, 0f)]
	[InlineData (globalVar.gamestate.running, 0f, 1f)]
	[InlineData (globalVar.gamestate.dead, 0.5f, 0.5f)]
	[InlineData (globalVar.gamestate.upgrade, 0.5f, 0.5f)]
	public void SelectedstatsSetsTimeScaleFromTheState (globalVar.gamestate state, float before, float after)
	{
		// 0.5 differs from both 0 and 1, so for dead and upgrade any change of the time scale
		// would show.
		Time.timeScale = before;
		globalVar.pGamestate = state;
		globalVar.selectedstats ();
		Assert.Equal (after, Time.timeScale);
	}
}
