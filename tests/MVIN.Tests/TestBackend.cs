/*
 * Starts one in-process backend for the whole test run on a loopback port and points the shared
 * mobile client at it. Tests run callback-style client calls or poll for stored data, each with a
 * ten-second limit.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.WindowsAzure.MobileServices;
using MVINPortableLibrary.Services;
using MvinBackend;
using Xunit;

namespace MVIN.Tests
{
    public static class TestBackend
    {
        /// <summary>
        /// Built once per process; port 0 lets the system pick a free port, and the resulting
        /// address is published for the client.
        /// </summary>
        private static readonly Lazy<WebApplication> App = new Lazy<WebApplication>(() =>
        {
            var app = BackendApp.Build(new[] { "--urls", "http://127.0.0.1:0" });
            app.StartAsync().GetAwaiter().GetResult();
            var url = app.Urls.First() + "/";
            Environment.SetEnvironmentVariable("MVIN_BACKEND_URL", url);
            if (BaseService.MobileService.ApplicationUri != new Uri(url))
                BaseService.MobileService = new MobileServiceClient(url);
            return app;
        });

        public static Store Store => App.Value.Services.GetRequiredService<Store>();

        public static T Call<T>(Action<Func<T, bool>> start)
        {
            // Reading Store forces the backend to start before the client call is made.
            _ = Store;
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            // TrySetResult ignores any later callback, and the callback returns its outcome.
            start(result => done.TrySetResult(result));
            Assert.True(done.Task.Wait(TimeSpan.FromSeconds(10)), "no callback");
            return done.Task.Result;
        }

        public static void WaitFor(Func<bool> condition)
        {
            var clock = Stopwatch.StartNew();
            while (!condition() && clock.Elapsed < TimeSpan.FromSeconds(10))
                Thread.Sleep(20);
            // Checks once more, so a condition met just as the time runs out still passes.
            Assert.True(condition(), "the backend did not store it in time");
        }
    }
}
