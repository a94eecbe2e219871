/*
 * Runs TestStringCAPI for one step and expects ten log lines, each "0", "2", "3" or "4", and −1
 * when the value is absent.
 */
using UnityEngine;
using Xunit;

public class StringCAPITests : HostTest
{
	[Fact]
	public void TestStringCAPIPrintsOnlyPositionsOfTheValue()
	{
		Host.Build(() => new GameObject("Test").AddComponent<TestStringCAPI>());
		Host.Step();
		Assert.Equal(10, Host.log.Count);
		Assert.All(Host.log, line => Assert.Contains(line, new[] { "0", "2", "3", "4" }));
		Assert.Equal(-1, StringCAPI.getRandomIndexWithValue("111", "0"));
	}
}
