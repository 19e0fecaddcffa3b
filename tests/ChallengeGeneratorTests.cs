/*
 * Checks, over 100 fresh generators drawing 20 challenges each, that every read of NewChallenge
 * sets a category different from the previous one and never COLOR_RACE first, and returns text in
 * the fixed shape of that category. Two-colour text must name two different colours.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

public class ChallengeGeneratorTests {

	/// <summary>
	/// Each pattern is anchored at both ends, and the colour groups are captured so that the
	/// two-colour case can compare them.
	/// </summary>
	const string ONE_COLOR = "^The first one to cover the whole camera window with the following color wins a point: <b>([a-z]+)</b>$";
	const string TWO_COLORS = "^The first one to cover the camera window with half of each of the following colors wins a point: <b>([a-z]+)</b>, <b>([a-z]+)</b>$";
	const string MEDIA = @"^The first one to present <b>(a movie \(VHS / DVD / BluRay\)|an album \(CD / MC / vinyl\)|a book|a game \(board / card / video game\))</b> that shows the following on the cover wins a point: <b>an? [a-z ]+</b>$";
	const string COMPARISON = "^The first one to present the <b>(biggest|smallest)</b> object of the following kind wins a point: <b>an? [a-z ]+</b>$";

	[Fact]
	public void EachClickDrawsAFittingChallengeOfAnotherCategory () {
		var shapesSeen = new HashSet<string> ();
		for (int game = 0; game < 100; game++) {
			var challengeGen = new ChallengeGenerator ();
			Assert.Equal ("ENG", challengeGen.language);
			string previousCategory = null;
			for (int click = 0; click < 20; click++) {
				string text = challengeGen.NewChallenge;
				string category = challengeGen.category;
				// On the first click previousCategory is null, so this also requires a non-null
				// category.
				Assert.NotEqual (previousCategory, category);
				if (click == 0) {
					Assert.NotEqual ("COLOR_RACE", category);
				}
				// The colour race has two shapes, so the text picks which one applies; any
				// category other than the two named ones is held to the comparison shape.
				string shape = category == "COLOR_RACE" ? (Regex.IsMatch (text, ONE_COLOR) ? ONE_COLOR : TWO_COLORS) : category == "MEDIA_RACE" ? MEDIA : COMPARISON;
				Match match = Regex.Match (text, shape);
				Assert.True (match.Success, category + ": " + text);
				if (shape == TWO_COLORS) {
					Assert.NotEqual (match.Groups[1].Value, match.Groups[2].Value);
				}
				shapesSeen.Add (shape);
				previousCategory = category;
			}
		}
		// All four shapes must turn up somewhere in the 2000 draws.
		Assert.Equal (4, shapesSeen.Count);
	}
}
