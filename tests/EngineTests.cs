using UnityEngine;
using Xunit;

public class EngineTests : Harness {
	[Fact]
	public void DemoSceneStarts () {
		Start("demo");
		Assert.NotNull(Find("Main Camera"));
	}
}
