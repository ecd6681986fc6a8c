using UnityEngine;
using Xunit;

public class TouchTests : HostTest
{
	[Fact]
	public void TheVibrateButtonVibratesOncePerPress()
	{
		Run("scene vibrate", "tap 50 295", "tap 50 295", "tap 200 200");
		Assert.Equal(2, iPhoneUtils.vibrations);
	}
}
