/*
 * Turns a tour event into a list view row. It looks up the event's checkpoint and guard in the
 * database, picks an action text from the event type, writes the times either as clock times or as
 * an offset from the tour start, and picks a status image. The texts are static Translatable
 * fields, loaded through the translation manager and shared by every call. UpdateEventItem
 * rebuilds the row from scratch, so it can be called again on the same item after the event
 * changes.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;
using SelriVex.GT.Database;
using VallaFen.Core;

namespace SelriVex.GT.Controls
{
    /// <summary>
    /// How the rows of tour events read, for the log and the monitor of running tours.
    /// </summary>
    public class TourMonitorControl : ITranslatable
    {
        [Translatable]
        private static string rsStartAlert = "Start alert";
        [Translatable]
        private static string rsStarted = "Started";
        [Translatable]
        private static string rsFinished = "Finished";
        [Translatable]
        private static string rsFinishedManually = "Finished manually";
        [Translatable]
        private static string rsAlarm = "Alarm";
        [Translatable]
        private static string rsNote = "Note";
        [Translatable]
        private static string rsStartDelayed = "Start delayed";

        public NameValueCollection GetNames() { return TranslationManager.GetNames(this); }
        public void LoadStrings() { TranslationManager.LoadStrings(this); }

        /// <summary>
        /// Fills the row of the event (its Tag): action, time, latest time, guard, confirmation
        /// and note, and the status image. Times read as clock times, or with relativeTimes as
        /// minutes:seconds from the tour start.
        /// </summary>
        public static void UpdateEventItem(ListViewItem item, ListView listView, GTDatabase database, bool relativeTimes, DateTime tourStart)
        {
            GTEvent gtEvent = (GTEvent)item.Tag;

            // The not-found text stays when no returned checkpoint carries the event's checkpoint
            // Id.
            string checkpointName = GeneralTexts.rsNotFound;
            GTCheckpoint checkpoint = database.GetCheckpoints(true).Find(c => c.Id == gtEvent.Id_Checkpoint);
            if (checkpoint != null) checkpointName = checkpoint.Name;

            string action;
            // Only Checkpoint and AlarmCheckpoint use the checkpoint name; a type not listed gives
            // an empty action text.
            switch (gtEvent.EventType)
            {
                case GTEvent.EventTypes.StartAlert: action = rsStartAlert; break;
                case GTEvent.EventTypes.Started: action = rsStarted; break;
                case GTEvent.EventTypes.Checkpoint: action = checkpointName; break;
                case GTEvent.EventTypes.Finished: action = rsFinished; break;
                case GTEvent.EventTypes.FinishedManually: action = rsFinishedManually; break;
                case GTEvent.EventTypes.AlarmCheckpoint: action = rsAlarm + ": " + checkpointName; break;
                case GTEvent.EventTypes.AlarmStart: action = rsAlarm + ": " + rsStarted; break;
                case GTEvent.EventTypes.Note: action = rsNote; break;
                case GTEvent.EventTypes.StartDelayed: action = rsStartDelayed; break;
                default: action = string.Empty; break;
            }

            string guard = string.Empty;
            // An Id of 0 or less leaves the guard cell empty; a positive Id the database cannot
            // resolve shows the not-found text.
            if (gtEvent.Id_Guard > 0)
            {
                GTGuard gtGuard = database.GetGuard(gtEvent.Id_Guard);
                guard = gtGuard != null ? gtGuard.ToString() : GeneralTexts.rsNotFound;
            }

            // Clearing first makes repeated calls rebuild the row instead of appending to it; Text
            // is set before the Adds, so the cells follow it as MinDateTime, MaxDateTime, guard,
            // EventDateTime, note.
            item.SubItems.Clear();
            item.Text = action;
            item.SubItems.Add(Time(gtEvent.MinDateTime, relativeTimes, tourStart));
            item.SubItems.Add(Time(gtEvent.MaxDateTime, relativeTimes, tourStart));
            item.SubItems.Add(guard);
            item.SubItems.Add(Time(gtEvent.EventDateTime, relativeTimes, tourStart));
            item.SubItems.Add(gtEvent.Note);

            // Images: 0 clock, 1 accepted, 2 alarm, 3 cancelled, 5 hand (done by hand).
            switch (gtEvent.EventStatus)
            {
                case GTEvent.EventStatuses.Finished: item.ImageIndex = 1; break;
                case GTEvent.EventStatuses.Failed: item.ImageIndex = 2; break;
                case GTEvent.EventStatuses.Canceled: item.ImageIndex = 3; break;
                case GTEvent.EventStatuses.FinishedManually: item.ImageIndex = 5; break;
                // Any status other than the four listed falls back to image 0.
                default: item.ImageIndex = 0; break;
            }
        }

        private static string Time(DateTime value, bool relative, DateTime start)
        {
            // A time equal to DateTime.MinValue gives an empty cell instead of a date.
            if (value == DateTime.MinValue)
                return string.Empty;
            if (relative)
                return GTDistance.GetTimeString((int)(value - start).TotalSeconds);
            // "T" is the current culture's long time pattern, which shows the time of day without
            // the date.
            return value.ToString("T");
        }
    }
}
