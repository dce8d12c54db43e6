/*
 * log4net appender that forwards events at Error level or above to LoggerUtil under the
 * CORE_INFERNALS tag. Each message is rendered through the "%logger - %message" layout set in the
 * constructor.
 */
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.Helpers.Utils
{
    public class CoreInfernalsLoggerBridge : AppenderSkeleton
    {
        public CoreInfernalsLoggerBridge()
        {
            Name = "Core-Infernals Logger Bridge";
            this.Layout = new PatternLayout("%logger - %message");
        }

        protected override void Append(LoggingEvent loggingEvent)
        {
            string loggedMessage = base.RenderLoggingEvent(loggingEvent);

            // Compare >= 0 lets Error and every higher level through; Warn, Info and Debug events
            // are dropped silently.
            if (Level.Compare(loggingEvent.Level, Level.Error) >= 0)
            {
                LoggerUtil.LogError(LoggerTags.CORE_INFERNALS, loggedMessage);
            }
        }
    }
}
