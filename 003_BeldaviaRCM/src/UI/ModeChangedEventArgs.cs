/*
 * Event data holding one FinderMode value, which defaults to FinderMode.Read when the
 * parameterless constructor is used; a handler can replace the mode after construction through the
 * settable property.
 */
using System;
using Beldavia.Registry.Finder;

namespace Beldavia.RCM.UI
{
    public class ModeChangedEventArgs : EventArgs
    {
        #region Attributes

        private FinderMode m_Mode = FinderMode.Read;

        #endregion
        #region constructor

        public ModeChangedEventArgs()
        {
        }

        public ModeChangedEventArgs(FinderMode mode)
        {
            m_Mode = mode;
        }

        #endregion
        #region Property

        public FinderMode Mode
        {
            set { m_Mode = value; }
            get { return m_Mode; }
        }

        #endregion
    }


}
