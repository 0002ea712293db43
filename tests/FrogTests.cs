using UnityEngine;
using Xunit;

// Frog (FrogJump, FrogColl), on the example's board.
public class FrogTests : BoardTest
{
	// The frog on tile [1, 1] with its four probes around it; the hero steps up from the start,
	// so its right probe lands on the frog, which jumps right unless its right probe touches a
	// "Cube"; then a step right onto the frog is refused.
	[Theory]
	[InlineData("ozer", 2)]
	[InlineData("Cube", 1)]
	public void FrogStepsAwayFromTheArrowItTouchesUnlessACubeIsThere(string right, int column)
	{
		GameObject frog = null;
		GameObject[] probes = null;
		Level(() =>
		{
			Board[2, 1].name = right;
			frog = On("Frog", 1, 1, typeof(FrogJump));
			var f = frog.GetComponent<FrogJump>();
			int[][] at = { new[] { 1, 2 }, new[] { 1, 0 }, new[] { 0, 1 }, new[] { 2, 1 } };
			string[] names = { "FrogCollUp", "FrogCollDown", "FrogCollLeft", "FrogCollRight" };
			probes = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				var p = At(at[i][0], at[i][1], 0);
				probes[i] = Obj(names[i], p.x, p.y, p.z, typeof(BoxCollider), typeof(Rigidbody), typeof(FrogColl));
				probes[i].GetComponent<FrogColl>().Frog = frog;
			}
			f.frogcollUp = probes[0]; f.frogcollDown = probes[1]; f.frogcollLeft = probes[2]; f.frogcollRight = probes[3];
		});
		Assert.Equal(right, frog.GetComponent<FrogJump>().collnameRight);
		Assert.True(ExampleLevel.Move('U'));
		Assert.Equal("right", frog.GetComponent<FrogJump>().collname);
		Assert.Equal(At(column, 1, 0), frog.transform.position);
		Assert.Equal(At(column + 1, 1, 0), probes[3].transform.position);
		Assert.Equal(At(column, 2, 0), probes[0].transform.position);
		Assert.Equal(At(column - 1, 1, 0), probes[2].transform.position);
		if (right == "Cube") Assert.False(ExampleLevel.Move('R'));
		NoErrors();
	}
}
