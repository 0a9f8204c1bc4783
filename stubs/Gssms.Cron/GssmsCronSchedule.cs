// Stand-in for Gssms.Cron.GssmsCronSchedule, a cron library that no registry serves: parsing and the
// next occurrence are handed on to NCrontab. Six fields are taken as seconds first, five as minutes first.
using System;
using NCrontab;

namespace Gssms.Cron
{
    public class GssmsCronSchedule
    {
        private readonly CrontabSchedule _schedule;

        public GssmsCronSchedule(string expression)
        {
            bool seconds = expression.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Length == 6;
            _schedule = CrontabSchedule.Parse(expression, new CrontabSchedule.ParseOptions { IncludingSeconds = seconds });
        }

        public DateTime GetNextOccurrence(DateTime baseTime)
        {
            return _schedule.GetNextOccurrence(baseTime);
        }
    }
}
