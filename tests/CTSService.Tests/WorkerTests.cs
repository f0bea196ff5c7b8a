/*
 * Checks Worker.DoWork, which calls a method by type and name on a target, or on null for a static
 * method, with trailing arguments. The form with a leading millisecond timeout hands back the
 * result, or throws TimeoutException when the call runs longer.
 */
using System;
using System.Threading;
using Xunit;


namespace MinoTia.EVS.CTSService.Tests
{
    public class WorkerTests
    {
        [Fact]
        public void DoWorkInvokesStaticAndInstanceMethods()
        {
            Assert.Equal(3, Worker.DoWork(null, typeof(Math), "Max", 2, 3));
            Assert.Equal("ABC", Worker.DoWork("abc", typeof(string), "ToUpper"));
        }

        [Fact]
        public void DoWorkWithTimeoutHandsBackResult()
        {
            Assert.Equal(3, Worker.DoWork(5000, null, typeof(Math), "Max", 2, 3));
            // A timeout of 0 still hands back the result of a quick call.
            Assert.Equal("ABC", Worker.DoWork(0, "abc", typeof(string), "ToUpper"));
        }

        [Fact]
        public void DoWorkOutlastingTimeoutThrows()
        {
            // Thread.Sleep(2000) outlasts the 50 ms limit.
            Assert.Throws<TimeoutException>(() => Worker.DoWork(50, null, typeof(Thread), "Sleep", 2000));
        }
    } // WorkerTests
}
