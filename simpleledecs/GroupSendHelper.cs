/*
 * Sends to several screens' cards one after the other, on a worker thread: their brightness, or
 * their shows. For each screen it raises ItemSending, reaches the card through the transport
 * MainTools.InitCommunication chooses, waits for the card operation to complete, closes the
 * transport and raises ItemSent with the result's message key (or the transport's message). At
 * the end it always raises GroupSent.
 */
using System.Collections.Generic;
using System.Threading;
using LEDCardFunctions;
using LEDCommunication;
using LEDEntity;

namespace simpleledecs
{
    public static class GroupSendHelper
    {
        public static event System.Action<LEDScreen> ItemSending;
        public static event LEDCommon.Action<LEDScreen, string> ItemSent;
        public static event LEDCommon.Action GroupSent;

        /// <summary>
        /// Sets each screen's card to the screen's ScreenBrightness.
        /// </summary>
        public static void GroupAdjustBright(IEnumerable<LEDScreen> screens)
        {
            GroupSend(new List<LEDScreen>(screens), delegate (LEDScreen screen)
            {
                string result = null;
                ManualResetEvent done = new ManualResetEvent(false);
                System.Action<CommonWriteDataCompleteArgs> complete = delegate (CommonWriteDataCompleteArgs args)
                {
                    result = args.WriteDataResult.ResultData.Text;
                    done.Set();
                };
                CommonCardFunctions.CommonSetBrightnessComplete += complete;
                CommonCardFunctions.CommonSetBrightness(screen.ScreenBasicConfig.ScreenAddress, screen.ScreenBrightness, false);
                done.WaitOne();
                CommonCardFunctions.CommonSetBrightnessComplete -= complete;
                return result;
            });
        }

        /// <summary>
        /// Sends each screen's shows (LEDScreen.GenerateData) to its card. The bytes are made here,
        /// on the caller's thread, which the areas' pictures belong to.
        /// </summary>
        public static void GroupSendProgram(IEnumerable<LEDScreen> screens)
        {
            List<LEDScreen> list = new List<LEDScreen>(screens);
            List<byte[]> data = new List<byte[]>();
            foreach (LEDScreen screen in list)
            {
                data.Add(screen.GenerateData());
            }
            GroupSend(list, delegate (LEDScreen screen)
            {
                string result = null;
                ManualResetEvent done = new ManualResetEvent(false);
                System.Action<CommonGroupWriteDataCompleteArgs> complete = delegate (CommonGroupWriteDataCompleteArgs args)
                {
                    // The first command that failed, else the last one, gives the result.
                    foreach (CmdCommResult item in args.WriteDataResultList)
                    {
                        result = item.CommResult.ResultData.Text;
                        if (item.CommResult.Result != LedCommunicationResult.Success)
                        {
                            break;
                        }
                    }
                    done.Set();
                };
                CommonCardFunctions.CommonSendProgramComplete += complete;
                CommonCardFunctions.CommonSendProgram(screen.ScreenBasicConfig.ScreenAddress, data[list.IndexOf(screen)], false);
                done.WaitOne();
                CommonCardFunctions.CommonSendProgramComplete -= complete;
                return result;
            });
        }

        private static void GroupSend(List<LEDScreen> screens, LEDCommon.Func<LEDScreen, string> send)
        {
            Thread worker = new Thread(delegate ()
            {
                foreach (LEDScreen screen in screens)
                {
                    System.Action<LEDScreen> sending = ItemSending;
                    if (sending != null)
                    {
                        sending(screen);
                    }
                    string error;
                    string result;
                    CommunicationBase comm;
                    if (MainTools.InitCommunication(screen, out error, out comm))
                    {
                        CommonCardFunctions.SetCommunication(comm);
                        CommonCardFunctions.Connect(ref error);
                        result = send(screen);
                        CommonCardFunctions.Close(out error);
                    }
                    else
                    {
                        result = error;
                    }
                    LEDCommon.Action<LEDScreen, string> sent = ItemSent;
                    if (sent != null)
                    {
                        sent(screen, result);
                    }
                }
                LEDCommon.Action groupSent = GroupSent;
                if (groupSent != null)
                {
                    groupSent();
                }
            });
            worker.IsBackground = true;
            worker.Start();
        }
    }
}
