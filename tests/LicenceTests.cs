/*
 * Exercises the licence gate of MainForm through the trial button, a serial typed into the
 * activation box and Machine rows edited in the database between starts. Most tests start the form
 * once so the Machine row exists, change that row with an SQL update, and start again. They then
 * check the controls' enabled and visible state, the messages shown and the row's stored values.
 * The row is read by column index: 1 is the code, 4 the active flag and 5 the trial count.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace WordSearcher.Tests
{
    public class LicenceTests : Harness
    {
        [Fact]
        public void trialCountsARunUnlocksTheControlsAndIsDisabledFromThreeOn()
        {
            start();
            // Two trials are already recorded, so the click below is the third: the count goes
            // from 2 to 3 and the message names the third trial.
            execute("update Machine set times = @times", 2);
            MainForm form = start();
            // Before a trial is taken, the search tools start disabled even though trials remain.
            Assert.False(control<Button>(form, "b_Deploy").Enabled);

            raise(form, "b_try_Click");
            Assert.Equal(new[] { "这是第3次试用，请激活。" }, messages);
            Assert.True(control<Button>(form, "b_Deploy").Enabled);
            Assert.True(control<TextBox>(form, "t_Retrieval").Enabled);
            Assert.Equal(3, machineRow()[5]);

            // Restarting with the count at 3 disables the trial button itself along with the
            // tools.
            form = start();
            Assert.False(control<Button>(form, "b_try").Enabled);
            Assert.False(control<Button>(form, "b_Deploy").Enabled);
        }

        [Fact]
        public void wrongSerialIsRefusedAndUnlocksNothing()
        {
            MainForm form = start();
            string code = control<TextBox>(form, "t_code").Text;
            // An MD5 of the code with a "3" prefix is refused, so the failure message, the locked
            // tools and the active flag still false are all checked.
            control<TextBox>(form, "t_sn").Text = MD5Hashing.HashString("3" + code);

            raise(form, "b_active_Click");
            Assert.Equal(new[] { "激活失败" }, messages);
            Assert.False(control<Button>(form, "b_Deploy").Enabled);
            Assert.Equal(false, machineRow()[4]);
        }

        [Fact]
        public void activatedRowThatHoldsUnlocksAndShowsThePeriodWithoutTheActivationBox()
        {
            start();
            // The period runs from ten days ago to three months ahead, so today lies inside it.
            DateTime from = DateTime.Today.AddDays(-10), to = DateTime.Today.AddMonths(3);
            execute("update Machine set startDate = @startDate, endDate = @endDate, active = @active", from, to, true);

            MainForm form = start();
            Assert.Empty(messages);
            Assert.True(control<Button>(form, "b_Deploy").Enabled);
            // The payment box shows the text TipsFactory builds from the stored dates, and the
            // activation controls are hidden.
            Assert.Equal(new TipsFactory().friendlyTips(from, to), control<RichTextBox>(form, "rt_pay").Text);
            Assert.False(control<TextBox>(form, "t_code").Visible);
            Assert.False(control<Button>(form, "b_active").Visible);
            Assert.False(control<Button>(form, "b_try").Visible);
        }

        /// <summary>
        /// Case one stores another machine's code with 30 days left, and case two keeps this CPU's
        /// id but ends the period yesterday, so each case fails one check only.
        /// </summary>
        [Theory]
        [InlineData("OTHERCPU0000", 30, "非本机软件，请重新激活。")]
        [InlineData("", -1, "软件使用已过期，请重新激活。")]
        public void activatedRowFailingTheCheckGetsANewCodeAndStaysLocked(string codeStart, int daysLeft, string message)
        {
            string cpu = new MachineOperator().GetCpuID();
            start();
            // An empty codeStart becomes this CPU's id plus OLD, which passes the machine check
            // and leaves only the expired date to fail.
            string stored = codeStart == "" ? cpu + "OLD" : codeStart;
            execute("update Machine set code = @code, startDate = @startDate, endDate = @endDate, active = @active",
                stored, DateTime.Today.AddMonths(-3), DateTime.Today.AddDays(daysLeft), true);

            MainForm form = start();
            Assert.Equal(new[] { message }, messages);
            string code = control<TextBox>(form, "t_code").Text;
            // The displayed code is newly made and still starts with the CPU id, so in the expired
            // case only NotEqual tells it apart from the stored one.
            Assert.NotEqual(stored, code);
            Assert.StartsWith(cpu, code);
            Assert.False(control<Button>(form, "b_Deploy").Enabled);
            Assert.True(control<TextBox>(form, "t_code").Visible);
            Assert.True(control<Button>(form, "b_active").Visible);
            Assert.True(control<Button>(form, "b_try").Visible);
            // The new code is saved to the row and activation is cleared.
            object[] row = machineRow();
            Assert.Equal(code, row[1]);
            Assert.Equal(false, row[4]);
        }
    }
}
