/*
 * Declares delegate types nested in the partial form class, each taking a Byte CAN port as its
 * first parameter and then values such as counts, data sources, row indexes, row arrays, flags or
 * strings.
 */
using System;
using System.Windows.Forms;

namespace I_7565_HS2_Utility
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// The count is an unsigned 32-bit value, so it cannot carry a negative number.
        /// </summary>
        public delegate void SetCANTxSendCntCallback(Byte CANPort, UInt32 Cnt);
        public delegate void SetCANRxRecvCntCallback(Byte CANPort, UInt32 Cnt);

        /// <summary>
        /// DataSource is typed as a plain object, so callers may pass any object.
        /// </summary>
        public delegate void SetCANRxDGVDataSourceCallback(Byte CANPort, System.Object DataSource);
        public delegate void SetCANRxDGVRefreshCallback(Byte CANPort);
        /// <summary>
        /// Takes two separate flags, while the Tx initialize delegate below takes only one.
        /// </summary>
        public delegate void SetCANRxDGVInitializeCallback(Byte CANPort, Boolean RealTimeMode, Boolean ScrollOverWriteMode);
        public delegate void SetCANRxDGVDisplayedCellCallback(Byte CANPort);
        public delegate void SetCANRxDGVRowCountCallback(Byte CANPort, Int32 RowCount);
        public delegate void SetCANRxDGVEnableCallback(Byte CANPort, Boolean EnableMode);
        public delegate void AddCANRxDGVRowsCallback(Byte CANPort, Object[] rowdata);
        /// <summary>
        /// Unlike the add variant, this one carries a row index as well as the row's values.
        /// </summary>
        public delegate void ModifyCANRxDGVRowsCallback(Byte CANPort, Int32 rowindex, Object[] rowdata);
        public delegate void ClearCANRxDGVColumnCallback(Byte CANPort);
        public delegate void ClearCANRxDGVRowCallback(Byte CANPort);


        public delegate void SetCANSendBtnTextCallback(Byte CANPort, String str);
        public delegate void SetCANTxDGVDataSourceCallback(Byte CANPort, System.Object DataSource);
        public delegate void SetCANTxDGVInitializeCallback(Byte CANPort, Boolean RealTimeMode);
        public delegate void SetCANTxDGVRowCountCallback(Byte CANPort, Int32 RowCount);
        public delegate void AddCANTxDGVRowsCallback(Byte CANPort, Object[] rowdata);
        public delegate void ModifyCANTxDGVRowsCallback(Byte CANPort, Int32 rowindex, Object[] rowdata);
        public delegate void ClearCANTxDGVColumnCallback(Byte CANPort);

        /// <summary>
        /// Has the same parameter shape as the send-button text delegate above, so one method can
        /// be bound to either type.
        /// </summary>
        public delegate void SetCANHWSendBtnTextCallback(Byte CANPort, String str);
       
    }
}
