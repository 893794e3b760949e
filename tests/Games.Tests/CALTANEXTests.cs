/*
 * These tests exercise helper utilities without starting a game. They cover JSON deserialization
 * reported through success or error callbacks, string formatting of times, pennies and credits, a
 * text counter that advances on engine-loop frames and removes itself, and a test store module
 * handing its store to a purchasing binder.
 */
using System;
using System.Globalization;
using RENNOTIA.Foundation.CALTANEX;
using RENNOTIA.Foundation.CALTANEX.Test.Purchasing;
using UnityEngine;
using UnityEngine.Purchasing.Extension;
using UnityEngine.UI;
using Xunit;

namespace Games.Tests
{
	[Collection("Engine")]
	public class CALTANEXTests
	{
		class Payload { public string name; public int count; }

		[Fact]
		public void JsonDeserializerReportsSuccessParseErrorsAndNull()
		{
			Payload parsed = null;
			string error = null;
			// The unknown "extra" field is ignored and does not count as an error.
			JsonUtils.JsonDeserializer<Payload>("{\"name\":\"reel\",\"count\":5,\"extra\":1}", p => parsed = p, e => error = e);
			Assert.Null(error);
			Assert.Equal("reel", parsed.name);
			Assert.Equal(5, parsed.count);

			parsed = null;
			JsonUtils.JsonDeserializer<Payload>("{\"name\":", p => parsed = p, e => error = e);
			Assert.Null(parsed);
			Assert.NotNull(error);
			// Malformed JSON reports the parser's own message, which differs from the message used
			// for a literal null.
			Assert.NotEqual("Json parsed to null", error);

			error = null;
			JsonUtils.JsonDeserializer<Payload>("null", p => parsed = p, e => error = e);
			Assert.Null(parsed);
			Assert.Equal("Json parsed to null", error);
		}

		[Fact]
		public void StringUtilsFormatTimesPenniesAndCredits()
		{
			// Invariant culture fixes ',' as the thousands separator for the formatting checks
			// below.
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			Assert.Equal("01:02:05", CALTANEXStringUtils.ShortFormStringFromSeconds(3725));
			// Hours do not wrap at a day: 90000 seconds is 25 hours.
			Assert.Equal("25:00:00", CALTANEXStringUtils.ShortFormStringFromSeconds(90000));
			Assert.Equal("1 hrs 2 mins 5 secs", CALTANEXStringUtils.LongFormStringFromSeconds(3725));
			Assert.Equal(199, "1.99".ToPennies());
			Assert.Equal("1,234,567", 1234567L.FormatCreditsString());
		}

		[Fact]
		public void AccumulatorCountsUpOverFramesAndJumpsOnDecrease()
		{
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			EngineLoop.Reset();
			Text text = new GameObject("credits").AddComponent<Text>();
			text.text = "1,000";

			NumericalTextAccumulator.Create(text, text.text, 6000);
			EngineLoop.RunFor(0.4f);
			long halfway = long.Parse(text.text, NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
			// From 1,000 to 6,000, the value 0.4 seconds in must lie strictly between the ends. By
			// 0.9 seconds it has finished and the component has removed itself.
			Assert.InRange(halfway, 2000, 5000);
			EngineLoop.RunFor(0.5f);
			Assert.Equal("6,000", text.text);
			Assert.Null(text.GetComponent<NumericalTextAccumulator>());

			// A gain too small for a whole credit a frame still reaches its target.
			NumericalTextAccumulator.Create(text, 6000, 6010);
			EngineLoop.RunFor(0.9f);
			Assert.Equal("6,010", text.text);

			// A decrease does not count down; it jumps to its target in one frame. Equal start and
			// end values create no accumulator.
			NumericalTextAccumulator.Create(text, 6010, 20);
			EngineLoop.Step();
			Assert.Equal("20", text.text);
			Assert.Null(NumericalTextAccumulator.Create(text, 20, 20));
		}

		class RecordingBinder : IPurchasingBinder
		{
			public string name;
			public IStore store;
			public void RegisterStore(string name, IStore store) { this.name = name; this.store = store; }
		}

		class FakeStore : IStore { }

		[Fact]
		public void TestStoreModuleRegistersTheStoreItWasHanded()
		{
			FakeStore store = new FakeStore();
			TestStoreModule.SetTestStore(store);
			TestStoreModule module = TestStoreModule.Instance();
			// The store is cleared after Instance(), so Configure must use the store the module
			// captured when it was created.
			TestStoreModule.SetTestStore(null);

			RecordingBinder binder = new RecordingBinder();
			module.Configure(binder);
			Assert.Equal("SOLMEVIO Test Store", binder.name);
			Assert.Same(store, binder.store);
		}
	}
}
