using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.OffsetGainMITypeFXV;
using Mileria.GXW3.Dialog.UnitTool.UnitToolOperation.Managed.UnitToolGroup.UnitToolCommonOperationControllerFXV;
using Xunit;

// One simulated unit a process, and one thread of forms: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OffsetGainTests
{
    static class Unit
    {
        /// <summary>Makes the stub's unit.txt, with these lines after it, the process's unit.</summary>
        public static SimulatedUnit Load(params string[] lines)
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "unit.txt")).Concat(lines));
            SimulatedUnit.Load(path);
            File.Delete(path);
            return SimulatedUnit.Current;
        }

        /// <summary>Pumps window messages until the condition holds or the time is up.</summary>
        public static void PumpUntil(Func<bool> done, int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }

    /// <summary>Answers each modal form (message boxes, the error detail dialog) in turn, keeping its text.</summary>
    sealed class Answerer : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        private readonly Queue<DialogResult> m_answers;
        private readonly System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();

        public Answerer(params DialogResult[] answers)
        {
            m_answers = new Queue<DialogResult>(answers);
            m_timer.Interval = 50;
            m_timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList().Where(f => f.Modal && f.Visible))
                {
                    FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Texts.Add(null != message ? (string)message.GetValue(form)
                        : string.Join("|", form.Controls.OfType<TextBox>().Select(t => t.Text)));
                    form.DialogResult = 0 < m_answers.Count ? m_answers.Dequeue() : DialogResult.OK;
                    form.Close();
                }
            };
            m_timer.Start();
        }

        public void Dispose()
        {
            m_timer.Dispose();
        }
    }

    /// <summary>The dialog as the host shows it, with its controls in reach.</summary>
    class TestDlg : OffsetGainDlg
    {
        public TextBox UnitName { get { return m_mfcUnitName; } }
        public TextBox ErrCode { get { return m_mfcErrCode; } }
        public Button ErrDetails { get { return m_mfcUnitErrDetails; } }
        public Button ErrClear { get { return m_mfcErrClear; } }
        public Button CloseButton { get { return m_mfcClose; } }
        public CheckBox[] Channel { get { return m_mfcChannel; } }
        public TextBox[] TempVal { get { return m_mfcTempVal; } }
        public Button OffsetSetting { get { return m_mfcOffsetSetting; } }
        public Button GainSetting { get { return m_mfcGainSetting; } }

        /// <summary>Initialize(0), then shown as the host shows it.</summary>
        public static TestDlg Open()
        {
            TestDlg dlg = new TestDlg();
            Assert.True(dlg.Initialize(0));
            dlg.Show();
            return dlg;
        }

        protected override void Dispose(bool disposing)
        {
            m_timer.Stop();
            base.Dispose(disposing);
        }
    }
}
