/*
 * Drives a card reader through DLLInvoke from one shared instance. Execute polls for newly
 * presented cards, reads blocks 4 to 6 of each and hands their text to QueueTask. WriteCard
 * spreads a string over consecutive blocks from block 4 of one card. Both methods close the handle
 * in _icdev and open a new one, so each call replaces the handle the other uses.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace Mivezo.TakeMealForm.Common
{
    public class M1CardHelper
    {

        #region 获取M1卡的卡号
        /// <summary>
        /// Created on the first Instance access, and the constructor already opens the device once.
        /// </summary>
        private static M1CardHelper _instance = null;

        /// <summary>
        /// 端口号，恒德这款设备，默认为100
        /// </summary>
        private short port = 100;

        /// <summary>
        /// 波特率，恒德这款设备，默认为115200
        /// </summary>
        private int baud = 115200;

        /// <summary>
        /// 读卡器未初始化
        /// </summary>
        private int _icdev = -1;

        private M1CardHelper()
        {
            _icdev = DLLInvoke.dc_init(port, baud);
        }

        public static M1CardHelper Instance
        {
            get 
            {
                if (_instance==null)
                {
                    _instance = new M1CardHelper();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Releases the handle in _icdev without changing the field, so isInitSus still passes
        /// until dc_init runs again.
        /// </summary>
        public void StopRead()
        {
            DLLInvoke.dc_exit(_icdev);
        }


        public void Execute()
        {
            StopRead();
            //恒德初始化，返回初始化后的端口
            _icdev = DLLInvoke.dc_init(port, baud);
            String ErrorMessage = string.Empty;
            short returnValue;

            //唯一卡号
            ulong cardNo;

            //已读取的卡号
            ulong alreadyReadICCardNo = 0;

            //判断M1:“A”，CPU ：“B”，默认写0;
            char mode = (char)0;

            //恒德设备每张射频卡的唯一卡号
            uint _cardNo = 0;
            try
            {
                //验证初始化
                if (!isInitSus(out ErrorMessage))
                {
                    // Without a handle above zero the method returns silently, and ErrorMessage
                    // stays empty.
                    return;
                }
                //蜂鸣提示
                DLLInvoke.dc_beep(_icdev, 10);

                int i = 0;
                // Polls with no delay between passes until InitTool reports that reading should
                // stop.
                while (true)
                {
                    //暂停执行读卡
                    if (!InitTool.Instance.IsReadCardThreadAlive)
                    {
                        break;
                    }

                    cardNo = 0;
                    //读卡器复位，32位无符号数
                    DLLInvoke.dc_reset(_icdev, _cardNo);

                    //进入射频读卡系统
                    DLLInvoke.dc_card(_icdev, mode, ref cardNo);

                    //卡号不为0，表示获取过卡号不能重复获取，0表示之前的卡拿走了
                    if (IsGetCardNoSus(cardNo, alreadyReadICCardNo))
                    {
                        int key = 1;
                        // A nonzero result skips the card for this pass, and the next pass tries
                        // it again because its number was not recorded.
                        returnValue = DLLInvoke.dc_authentication(_icdev, 0, key);

                        if (returnValue == 0)//0表示成功
                        {
                            StringBuilder M1StrBuilder1 = new StringBuilder(256);
                            StringBuilder M1StrBuilder2 = new StringBuilder(256);
                            StringBuilder M1StrBuilder3 = new StringBuilder(256);
                            returnValue = DLLInvoke.dc_read(_icdev, 4, M1StrBuilder1);
                            // Each block's text is cut to 16 characters, so three full blocks join
                            // into a 48-character rNum.
                            if (M1StrBuilder1.Length > 16)
                            {
                                M1StrBuilder1.Length = 16;//指定长度16位，否则默认为255，这样会影响连个StringBuilder的拼接
                            }

                            // OR-ing the statuses keeps returnValue at 0 only if all three reads
                            // returned 0, and later blocks are still read after a failure.
                            returnValue |= DLLInvoke.dc_read(_icdev, 5, M1StrBuilder2);
                            if (M1StrBuilder2.Length > 16)
                            {
                                M1StrBuilder2.Length = 16;
                            }

                            returnValue |= DLLInvoke.dc_read(_icdev, 6, M1StrBuilder3);
                            if (M1StrBuilder3.Length > 16)
                            {
                                M1StrBuilder3.Length = 16;
                            }

                            if (returnValue == 0)
                            {
                                string rNum = string.Format("{0}{1}{2}", M1StrBuilder1.ToString(), M1StrBuilder2.ToString(), M1StrBuilder3.ToString());
                                DLLInvoke.dc_beep(_icdev, 10);

                                // Only a full successful read records the number, and a pass with
                                // no card does not clear it. So a card left on the reader is
                                // queued once, and the same card is read again only after a
                                // different card has been read.
                                alreadyReadICCardNo = cardNo;

                                i++;
                                // The queued text is the per-call counter, a bar and the block
                                // text, for example "1|" followed by 48 characters for the first
                                // card since Execute started.
                                Enqueue(i + "|" + rNum);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the polling loop and is shown to the user, not rethrown.
                MessageBox.Show(string.Format("识别异常：{0}",ex));
            }
        }

        /// <summary>
        /// Writes writeNo to the card on the reader, after reopening the device as Execute does,
        /// which replaces any polling handle.
        /// </summary>
        public void WriteCard(string writeNo)
        {
            //写卡前先关闭读卡
            StopRead();

            //写卡，前提是必须有一个映射的关系
            _icdev = DLLInvoke.dc_init(port, baud);
            String ErrorMessage = string.Empty;
            //恒德设备每张射频卡的唯一卡号
            uint _cardNo = 0;
            if (!isInitSus(out ErrorMessage))
            {
                return;
            }
            short returnValue;
            ulong cardNo;
            //已读取的卡号
            ulong alreadyReadICCardNo = 0;
            //判断M1:“A”，CPU ：“B”，默认写0;
            char mode = (char)0;

            //唯一卡号
            cardNo = 0;

            //读卡器复位，32位无符号数
            DLLInvoke.dc_reset(_icdev, _cardNo);

            //进入射频读卡系统
            DLLInvoke.dc_card(_icdev, mode, ref cardNo);

            //卡号不为0，表示获取过卡号不能重复获取，0表示之前的卡拿走了
            if (!IsGetCardNoSus(cardNo, alreadyReadICCardNo))
            {
                // alreadyReadICCardNo is 0 here, so this fails only when no card number came back.
                MessageBox.Show("获取卡号失败!");
                return;
            }

            int key = 1;
            returnValue = DLLInvoke.dc_authentication(_icdev, 0, key);

            if (returnValue != 0)
            {
                MessageBox.Show("验证密码失败!");
                return;
            }


            //按16位一块拆分，从block4开始按顺序存储
            int writeBlock = key * 4;

            //使用这种方式进行拆分字符串
            string value = string.Empty;
            // A 20-character writeNo puts characters 0 to 15 into block 4 when i is 15, and
            // characters 16 to 19 into block 5 when i is 19.
            for (int i = 0; i < writeNo.Length; i++)
            {
                value = value + writeNo[i];
                if ((i != 0 && (i + 1) % 16 == 0)
                    ||  i == writeNo.Length - 1
                    )
                {
                    // One failed write makes the final result a failure, while the later blocks
                    // are still written.
                    returnValue |= DLLInvoke.dc_write(_icdev, writeBlock, value);
                    value = string.Empty;
                    writeBlock = writeBlock + 1;
                }
            }

            // This is 0 only when every block was written. With an empty writeNo it still holds the
            // authentication's 0, so success is shown.
            if (returnValue == 0)
            {
                MessageBox.Show("写卡成功!");
            }
            else
            {
                MessageBox.Show("写卡失败!");
            }
        }

        /// <summary>
        /// Success means a handle above zero, and message is always set empty.
        /// </summary>
        private bool isInitSus(out String message)
        {
            message = String.Empty;
            if (_icdev <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rejects 0, meaning no card, and also the number already handled.
        /// </summary>
        private bool IsGetCardNoSus(ulong icCardNo, ulong alreadyReadICCardNo)
        {
            if (icCardNo == 0 || icCardNo == alreadyReadICCardNo)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region 入库
        /// <summary>
        /// Queue exceptions are shown and swallowed, so the polling loop keeps running.
        /// </summary>
        private void Enqueue(string icCardNo)
        {
            try
            {
                QueueTask.Enqueue(icCardNo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("识别异常：{0}",ex));
            }
        }
        #endregion

    }
}
