/*
 * Tests the static listener's subscription of callbacks to logging events and to logger-creation
 * events, its bounded history of published events, and its hook that supplies current logger
 * names. xUnit builds a fresh instance for each test, so the constructor empties the shared
 * history before every test. The concurrency test publishes from four threads while also reading
 * the history. It then checks that the subscriber saw every event and that the history holds
 * exactly 1024 entries with no nulls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BelmeZa;
using Xunit;

// The listener's history and the singletons are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConsolePlus.Tests
{
    public class Log4NetListenerTests
    {
        public Log4NetListenerTests()
        {
            // The history is static and survives between tests, so leftover events would break the
            // count and order assertions.
            Log4NetListener.ClearHistory();
        }

        [Fact]
        public void SubscribersGetPublishedEventsUntilTheyUnsubscribe()
        {
            var lReceived = new List<ConsolePlusEvent>();
            Action<object, ConsolePlusEvent> lCallback = (aSender, aEvent) => lReceived.Add(aEvent);
            var lFirst = new ConsolePlusEvent();

            Log4NetListener.SubscribeToLoggingEvents(lCallback);
            Log4NetListener.PublishLoggingEvent(this, lFirst);
            Log4NetListener.UnsubscribeFromLoggingEvents(lCallback);
            Log4NetListener.PublishLoggingEvent(this, new ConsolePlusEvent());

            // Assert.Single returns the lone received event, and Assert.Same requires it to be the
            // exact instance published while subscribed, so the later publish must not have been
            // delivered.
            Assert.Same(lFirst, Assert.Single(lReceived));
        }

        [Fact]
        public void HistoryKeepsTheLast1024EventsUntilCleared()
        {
            // Publishing 1030 events overflows the 1024-entry history by six, so "0" through "5"
            // drop out, leaving "6" oldest and "1029" newest.
            for (int i = 0; i < 1030; ++i)
                Log4NetListener.PublishLoggingEvent(this, new ConsolePlusEvent { RenderedMessage = i.ToString() });

            ICollection<ConsolePlusEvent> lHistory = Log4NetListener.GetHistory();
            Assert.Equal(1024, lHistory.Count);
            Assert.Equal("6", lHistory.First().RenderedMessage);
            Assert.Equal("1029", lHistory.Last().RenderedMessage);

            Log4NetListener.ClearHistory();
            Assert.Empty(Log4NetListener.GetHistory());
        }

        [Fact]
        public async Task EventsPublishedFromSeveralThreadsAreAllKeptAndHandedOn()
        {
            var lReceived = new List<ConsolePlusEvent>();
            Action<object, ConsolePlusEvent> lCallback = (aSender, aEvent) => lReceived.Add(aEvent);

            Log4NetListener.SubscribeToLoggingEvents(lCallback);
            try
            {
                // Each publisher runs on a thread of its own, and all start at once.
                var lStart = new Barrier(4);
                // LongRunning asks for dedicated threads, so all four tasks can block at the
                // four-party barrier together instead of waiting on pool threads.
                await Task.WhenAll(Enumerable.Range(0, 4).Select(aThread => Task.Factory.StartNew(() =>
                {
                    lStart.SignalAndWait();
                    for (int i = 0; i < 100000; ++i)
                    {
                        Log4NetListener.PublishLoggingEvent(this, new ConsolePlusEvent());
                        // Reading the history every 100th iteration makes reads overlap writes
                        // from the other threads.
                        if (i % 100 == 0)
                            Log4NetListener.GetHistory();
                    }
                }, TaskCreationOptions.LongRunning)));
            }
            finally
            {
                Log4NetListener.UnsubscribeFromLoggingEvents(lCallback);
            }

            // Four threads each publishing 100000 events give 400000 deliveries.
            Assert.Equal(400000, lReceived.Count);
            ICollection<ConsolePlusEvent> lHistory = Log4NetListener.GetHistory();
            Assert.Equal(1024, lHistory.Count);
            // A full history must hold no unfilled null slots after concurrent writes.
            Assert.DoesNotContain(null, lHistory);
        }

        [Fact]
        public void LoggerCreationEventsReachSubscribersUntilTheyUnsubscribe()
        {
            var lNames = new List<string>();
            Action<object, string> lCallback = (aSender, aName) => lNames.Add(aName);

            Log4NetListener.SubscribeToLoggerHierarchyChanges(lCallback);
            Log4NetListener.PublishLoggerCreationEvent(this, "Game.Audio");
            Log4NetListener.UnsubscribeFromLoggerHierarchyChanges(lCallback);
            Log4NetListener.PublishLoggerCreationEvent(this, "Game.Input");

            // Only the name published before unsubscribing arrives.
            Assert.Equal(new[] { "Game.Audio" }, lNames);
        }

        [Fact]
        public void CurrentLoggerNamesComeFromTheProviderAndAreNullWithoutOne()
        {
            try
            {
                // Without a provider, GetCurrentLoggerNames yields null instead of an empty list.
                Log4NetListener.OnGetLoggerNames = null;
                Assert.Null(Log4NetListener.GetCurrentLoggerNames());

                Log4NetListener.OnGetLoggerNames = aSender => new List<string> { "Game" };
                Assert.Equal(new[] { "Game" }, Log4NetListener.GetCurrentLoggerNames());
            }
            finally
            {
                // Resets the static hook so later tests start without a provider.
                Log4NetListener.OnGetLoggerNames = null;
            }
        }
    }
}
