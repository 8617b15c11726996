/*
 * Event data naming one requested program action, with an optional argument array and two public
 * flags, Cancel and reset, that both start false.
 */
using EvvaTor;
using DrataTro.Properties;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Windows.Forms;

namespace DrataTro
{
    public class TALDENOProgrammEvent : EventArgs
    {
        public enum Action
        {
            Quit,
            ContWtb,
            LoadWtb,
            NewWtb,
            ShowWtb,
            AutorFunction,
            StartForm,
            ConfigWtb,
            Bildeingabe,
            Juryform,
            WtbAuswertung,
            WbtAuswertung2,
            WTBDefine,
            SyncAutoren
        }

        /// <summary>
        /// Set by either constructor; MyAction can also replace it after the event is created.
        /// </summary>
        Action action;
        public bool Cancel = false;
        public bool reset = false;
        /// <summary>
        /// Stays null when the one-argument constructor is used, so code reading it must check for
        /// null before indexing.
        /// </summary>
        public object[] eventObject;

        public TALDENOProgrammEvent(Action action)
        {
            this.action = action;

        }

        public TALDENOProgrammEvent(Action action, object[] eventObject)
        {
            this.action = action;
            this.eventObject = eventObject;

        }
        public Action MyAction
        {
            get
            {
                return (action);
            }
            set
            {
                action = value;
            }
        }
    }
}
