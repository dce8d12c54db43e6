/*
 * Static log buffer for the bot. Each Log call formats one timestamped line and appends it to
 * CurrentLog, and error lines are also sent on to LoggerUtil. LogTheLog prints the whole buffer
 * through Debug.Log.
 */
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.SimpleLogger;
using UnityEngine;

namespace ElroRia.Hellraiser.InfernalBot
{
    public static class BotLogger
    {
        public static string CurrentLog;
        private static string logString = string.Empty;
        private static string DateTimeNow()
        {
            return "["+TimeHelper.GetUtcNowForLogging()+"]:";

        }
        /// <summary>
        /// For example, Log(WARNING, "x") appends "[time]:[WARNING]:x" plus a newline, while LOG
        /// entries carry no level tag.
        /// </summary>
        public static void Log(ELoggerLevel pLevel,string pEntry)
        {
            switch (pLevel)
            {
                case ELoggerLevel.LOG:
                    logString = DateTimeNow()+  pEntry+"\n";
                    break;
                case ELoggerLevel.WARNING:
                    logString = DateTimeNow()+ "[WARNING]:" + pEntry + "\n";
                    break;
                case ELoggerLevel.ERROR:
                    logString = DateTimeNow()+ "[ERROR]:" + pEntry + "\n";
                    LoggerUtil.LogError(ElroRia.SimpleLogger.LoggerTags.InfernalBot, logString);
                    break;
                default:
                    break;
            }
           
            CurrentLog += logString;
         
        }
        /// <summary>
        /// Debug.Log raises Unity's log event with LogType.Log, which BotController's handler
        /// ignores, so the dump is not copied back into the buffer.
        /// </summary>
        public static void LogTheLog()
        {
            Debug.Log(CurrentLog);
        }
        public static void LogToGRac()
        {
        }
    }
}
