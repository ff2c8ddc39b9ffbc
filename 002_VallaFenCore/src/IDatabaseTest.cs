/*
 * Objects with an untyped Id and Deleted flag that fill themselves from a Random.
 */
using System;

namespace VallaFen.Core {
	public interface IDatabaseTest {

		object Id { get; set; }
		bool Deleted { get; set; }

		void RandomData(Random random);
	}
}
