/*
 * Gives access to the list of IGSControl items its implementer holds.
 */
using System.Collections.Generic;

namespace VallaFen.Core {
	public interface IGSControls {

		List<IGSControl> IGSControls { get; }
	}
}
