/*
 * Event data that carries one integer, iPortDatas; the constructor takes no value, so whoever
 * raises the event sets the property after creating the object.
 */
using System;
using System.Windows.Forms;

namespace CalnoRix
{
    #region PORTDataEvtArgs
    public class PORTDataEvtArgs : EventArgs
    {
        private int miPortDatas;

        public PORTDataEvtArgs()
        {
        }

        public int iPortDatas
        {
            get
            {
                return miPortDatas;
            }
            set
            {
                miPortDatas = value;
            }
        }
    }
    #endregion
}
