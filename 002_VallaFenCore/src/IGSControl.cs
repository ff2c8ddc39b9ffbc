/*
 * Contract for a control placed on a layer. It holds its own and its layer's ids, a Top/Left
 * position, the device it addresses through SystemId, HwAddress and EventCode, a SystemConnector,
 * a click action and state flags. LibraryName, ClassName and Online have only getters, so each
 * implementation supplies those values itself.
 */
using System;
using APS400.Net.TCPConnector;

namespace VallaFen.Core {
    public interface IGSControl {

		bool Changed { get; set; }
		int Id { get; set; }
		int Id_Layer { get; set; }

		

		byte SystemId { get; set; }
        byte HwAddress { get; set; }
        int EventCode { get; set; }
		string DisplayName { get; set; }
		string Note { get; set; }

		string LibraryName { get; }
		string ClassName { get; }

		int Top { get; set; }
		int Left { get; set; }

		int Id_LayerOpen { get; set; }

		int Flags { get; set; }
		bool Deleted { get; set; }

		bool MiniPlusOpenDoorEnabled { get; set; }
		bool ConfirmationRequired { get; set; }
		bool ConfirmationNoteRequired { get; set; }
		bool BypassForcedDoor { get; set; }

		bool Licensed { get; set; }
		bool Online { get; }		

		string Setting { get; set; }

		SystemConnector Connector { get; set; }

		string UserEventName { get; set; }
		string MapName { get; set; }

		OnClickFunction OnClickFunction { get; set; }

		object Tag { get; set; }

		bool Highlighted { get; set; }

		void Refresh();

	}
}
