using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class EngineTests
{
	[Fact]
	public void GroundTriggerIsGroundedWhenThePlayerEnters ()
	{
		GameObject ground = new GameObject ("GroundTrigger1");
		GroundTrigger1 trigger = ground.AddComponent<GroundTrigger1> ();
		GameObject bike = new GameObject ("car") { tag = "Player" };
		Engine.Frame ();
		Engine.SendAll (ground, "OnTriggerEnter", new object[] { bike.AddComponent<BoxCollider> () });
		Assert.True (trigger.isGrounded);
	}
}
