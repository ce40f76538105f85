/// <summary>
/// Runs the splash scene for 2.9 and then 0.2 more, checking that the ad plugins start early and
/// templeRun loads only in the later step.
/// </summary>
public class SplashTests
{
	[Fact]
	public void StartsTheAdPluginsAndLoadsTheGameAfterThreeSeconds()
	{
		Play play = new Play("splash");
		string early = play.Do("run 2.9");
		Assert.Contains("AdMob: started", early);
		Assert.Contains("AppLovin: started", early);
		Assert.Contains("AdMob: interstitial requested", early);
		Assert.DoesNotContain("LoadLevel templeRun", early);
		// Do returns only what was printed since the previous Do, so this sees just the 0.2 step.
		Assert.Contains("LoadLevel templeRun", play.Do("run 0.2"));
	}
}
