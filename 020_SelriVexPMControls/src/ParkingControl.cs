/*
 * Shows one parking lot: its name, a line with the number of free places, and Entry, Exit and
 * Inventory buttons. Below these sits a panel of ParkingGroupControl rows that other code adds
 * through GroupControls. Capacity and Occupancy each rebuild the free-places text from both stored
 * counts. Operator passes the guard to every group row and enables or disables the buttons.
 * Translation detaches the group rows first, so that TranslationManager sees only this control's
 * own children.
 */
using VallaFen.Core;
using SelriVex.PM.Database;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;

namespace SelriVex.PM.Controls
{
  public partial class ParkingControl : UserControl, ITranslatable
  {
    public NameValueCollection GetNames ()
    {
      List<Control> groupControls = new List<Control>();
      // Takes the rows off one at a time from index 0 and keeps them in order, so the AddRange
      // below puts them back in the same order.
      while ( panelGroupControls.Controls.Count > 0 )
      {
        groupControls.Add( panelGroupControls.Controls[ 0 ] );
        panelGroupControls.Controls.RemoveAt( 0 );
      }
      // Both labels get their text at run time from ParkingName, Capacity and Occupancy, so their
      // names are taken out of the translatable set.
      NameValueCollection names = TranslationManager.GetNames( this );

      names.Remove( labelParkingControlParkingName.Name );
      names.Remove( labelParkingControlParkingOccupancy.Name );

      panelGroupControls.Controls.AddRange( groupControls.ToArray() );

      return names;
    }

    public void LoadStrings ()
    {
      List<Control> groupControls = new List<Control>();
      while ( panelGroupControls.Controls.Count > 0 )
      {
        groupControls.Add( panelGroupControls.Controls[ 0 ] );
        panelGroupControls.Controls.RemoveAt( 0 );
      }
      // The group rows are detached during this call so their strings are not loaded through this
      // control; each row has its own LoadStrings.
      TranslationManager.LoadStrings( this );
      panelGroupControls.Controls.AddRange( groupControls.ToArray() );
    }

    private PMDatabase _database;
    private int _capacity;
    private int _occupancy;
    private PMParking _parking;
    private GTGuard _guard;
    private List<IDUserEvent> _entryEvents;

    [Translatable]
    static string rsNoEntryCheckpointsDefined = "No entry checkpoints defined.";

    [Translatable]
    static string rsNoExitCheckpointsDefined = "No exit checkpoints defined.";

    [Translatable]
    static string rsPlacesFormatString = "Free places: {0} from {1}";

    public ParkingControl ( PMParking parking, PMDatabase database )
    {
      InitializeComponent();
      _parking  = parking;
      _database = database;
      // Runs after InitializeComponent because it writes into the designer-created controls; the
      // handler below repeats it whenever the active language changes.
      LoadStrings();
      TranslationManager.Manager.ActiveLanguageChanged += new EventHandler( Manager_ActiveLanguageChanged );
    }

    private void Manager_ActiveLanguageChanged ( object sender, EventArgs e )
    {
      LoadStrings();
    }

    public string ParkingName
    {
      get { return labelParkingControlParkingName.Text; }
      set
      {
        if ( labelParkingControlParkingName.Text != value )
        {
          labelParkingControlParkingName.Text = value;
        }
      }
    }

    public int Capacity
    {
      get { return _capacity; }
      set
      {
        _capacity = value;

        // Capacity 60 with occupancy 25 gives "Free places: 35 from 60". The difference is not
        // clamped, so an occupancy above capacity shows a negative count.
        string newText = String.Format( rsPlacesFormatString, ( _capacity - _occupancy ).ToString(), _capacity.ToString() );

        if ( labelParkingControlParkingOccupancy.Text != newText )
        {
          labelParkingControlParkingOccupancy.Text = newText;
        }
      }
    }

    public int Occupancy
    {
      get { return _occupancy; }
      set
      {
        _occupancy = value;

        // This uses the same format as the Capacity setter, so setting the two counts in either
        // order ends with the same text.
        string newText = String.Format( rsPlacesFormatString, ( _capacity - _occupancy ).ToString(), _capacity.ToString() );

        if ( labelParkingControlParkingOccupancy.Text != newText )
        {
          labelParkingControlParkingOccupancy.Text = newText;
        }
      }
    }

    public int IdParking
    {
      get { return _parking.Id; }
    }

    private bool _enabled = true;
    public bool Enabled
    {
      get { return _enabled; }
      set
      {
        if ( _enabled != value )
        {
          _enabled                = value;
          buttonEntry.Enabled     = value;
          buttonExit.Enabled      = value;
          buttonInventory.Enabled = value;

          // The loop casts every child, so the panel must hold only ParkingGroupControl instances
          // or the cast throws. Rows are changed only when this control's own state flips.
          foreach ( ParkingGroupControl control in panelGroupControls.Controls ) { control.Enabled = value; }
        }
      }
    }

    public GTGuard Operator
    {
      get { return _guard; }
      set
      {
        _guard  = value;
        // A null guard disables the buttons. Because Enabled returns early when nothing changes,
        // the rows still receive the guard through the loop below.
        Enabled = _guard != null;

        foreach ( ParkingGroupControl control in panelGroupControls.Controls ) { control.Operator = _guard; }
      }
    }

    public List<IDUserEvent> EntryEvents
    {
      get { return _entryEvents; }
      set { _entryEvents = value; }
    }

    private void buttonEntry_Click ( object sender, EventArgs e )
    {
      // With no checkpoints of the needed kind, the user sees a warning and no dialog opens.
      if ( _parking.EntryCheckpoints.Count == 0 )
      {
        MessageBox.Show( rsNoEntryCheckpointsDefined, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning );
        return;
      }

      CheckpointManuallyDlg.Execute( _parking, _guard, _database, PMCheckpoint.CheckpointTypes.Entry );
    }

    private void buttonExit_Click ( object sender, EventArgs e )
    {
      if ( _parking.ExitCheckpoints.Count == 0 )
      {
        MessageBox.Show( rsNoExitCheckpointsDefined, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning );
        return;
      }
      CheckpointManuallyDlg.Execute( _parking, _guard, _database, PMCheckpoint.CheckpointTypes.Exit );
    }

    private void buttonInventory_Click ( object sender, EventArgs e )
    {
      // Takes a snapshot of each row's group and occupancy, in panel order, for the inventory
      // dialog.
      List<KeyValuePair<PMGroup, int>> occups = new List<KeyValuePair<PMGroup, int>>();

      foreach ( ParkingGroupControl control in panelGroupControls.Controls )
      {
        occups.Add( new KeyValuePair<PMGroup, int>( control.Group, control.Occupancy ) );
      }

      ParkingInventoryDlg.Edit( _parking, occups, _database, _guard );
    }

    public Control.ControlCollection GroupControls
    {
      get { return panelGroupControls.Controls; }
    }

    public void ResizeGroupsPanel ()
    {
      if ( panelGroupControls.Controls.Count > 0 )
      {
        // Assumes every row is as tall as the first: three rows of 34 px give 102 px. With no rows
        // the panel shrinks to zero height.
        panelGroupControls.Height = panelGroupControls.Controls.Count * panelGroupControls.Controls[ 0 ].Height;
      }
      else
      {
        panelGroupControls.Height = 0;
      }
    }
  }
}
