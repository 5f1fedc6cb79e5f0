namespace Quanero.Shareable.Core.Extensions;

public static class TimeSpanJitterExtensions {
	private static readonly Random _rng = Random.Shared;

	extension(TimeSpan duration) {
		
		// Returns a new <see cref="TimeSpan"/> whose value is the base duration modified
		// by a random factor in the range
		// <c>[1 - <paramref name="factor"/>, 1 + <paramref name="factor"/>]</c>.
		// Default <paramref name="factor"/> is <c>0.2</c> (±20 %).
		public TimeSpan WithJitter(double factor = 0.2) {
			factor = Math.Clamp(factor,
			                    0,
			                    1); // keep in 0 … 1

			// With a 10 s duration and factor 0.2, the result lies between 8 s and 12 s.
			double jitterMultiplier = 1 + ((_rng.NextDouble() * 2 - 1) // –1 … +1
			                               * factor);

			double jitteredTicks   = duration.Ticks * jitterMultiplier;
			// Clamping before the cast keeps the scaled tick count within TimeSpan's range.
			return TimeSpan.FromTicks((long)Math.Clamp(jitteredTicks, TimeSpan.MinValue.Ticks, TimeSpan.MaxValue.Ticks));
		}
	}
}
