/*
 * Quartz job that first locates the access-manager node, unless the lookup is skipped, and then
 * schedules one trigger per child of the Jobs configuration section. Each child's settings become
 * the trigger's JobDataMap. Its name becomes the target JobKey, and the trigger name adds a
 * -trigger suffix. Its cron value selects a cron schedule or an immediate start. The lookup polls
 * AmNodeServer up to five times, three seconds apart. A trigger that already exists is left
 * untouched, so running this job again does not duplicate schedules.
 */
using dralaria.ixraren.driver.module.adapters.nbl;

using Quartz;

namespace dralaria.ixraren.driver.module.workers;

internal class AmFinder(ILogger<AmFinder> logger, AmNodeServer nodeServer,
    IConfiguration configuration) : IJob
{
    internal static JobKey Key => new(nameof(AmFinder));
    private readonly AmNodeServer _amNodeServer = nodeServer;
    private readonly IConfiguration _configuration = configuration;
    private readonly ILogger _logger = logger;


    public async Task Execute(IJobExecutionContext context)
    {
        // JobsRunForce skips the access-manager lookup entirely, and it defaults to false when
        // absent.
        var jobsRunForce = _configuration.GetValue<bool>("JobsRunForce", false);
        if (jobsRunForce)
        {
            _logger.LogInformation("[{service}] Jobs will be forced to start", nameof(AmFinder));
        }
        else
        {
            _logger.LogInformation("[{service}] trying find AM", nameof(AmFinder));
            // Setting IXRAREN_AM_SERVER_ENDPOINT also skips the lookup, since the endpoint is already
            // given.
            if (Environment.GetEnvironmentVariable("IXRAREN_AM_SERVER_ENDPOINT") is null)
            {
                var check = await checkAm(context.CancellationToken);
                if (!check)
                {
                    _logger.LogWarning("[{service}] AM cannot be found there", nameof(AmFinder));
                    // Returning here leaves every configured job unscheduled for this run.
                    return;
                }
            }
            _logger.LogInformation("[{service}] AccessManager founded, jobs will start", nameof(AmFinder));
        }
        var drivers = _configuration.GetSection("Jobs").GetChildren();

        var scheduler = context.Scheduler;
        foreach (var driver in drivers)
        {
            // Every child value is copied into the map, including name and cron, and null values
            // become empty strings.
            var keyValues = new JobDataMap(driver
                .GetChildren()
                .Select(x => KeyValuePair.Create(x.Key, x.Value ?? ""))
                .ToDictionary()
            );
            var am = driver.GetValue<string>("name") ?? "";
            var cron = driver.GetValue<string>("cron");

            var jobKey = new JobKey(am);
            var triggerKey = new TriggerKey(am + "-trigger");

            var triggerExists = await scheduler.CheckExists(triggerKey);
            if (!triggerExists)
            {
                var trigger =
                    TriggerBuilder.Create()
                    .WithIdentity(triggerKey)
                    .ForJob(jobKey)
                    .UsingJobData(keyValues)
                    .WithPriority(1);

                if (!string.IsNullOrEmpty(cron))
                {
                    trigger.WithCronSchedule(cron);
                }
                else
                {
                    trigger.StartNow();
                }

                var tr = trigger.Build();
                await scheduler.ScheduleJob(tr, context.CancellationToken);
            }
        }
    }

    private async ValueTask<bool> checkAm(CancellationToken token)
    {
        var tries = 0;
        while (tries < 5)
        {
            // The delay comes before each query, so even a first-try success waits three seconds.
            // Cancellation during the delay throws rather than returning false.
            await Task.Delay(TimeSpan.FromSeconds(3), token);
            var node = await _amNodeServer.ObtainAccountManagerNode(token);
            if (!string.IsNullOrWhiteSpace(node))
            {
                _logger.LogInformation("[{service}] AccessManager founded, {node}", nameof(AmFinder), node);
                return true;
            }
            tries++;
        }
        return false;
    }
}
