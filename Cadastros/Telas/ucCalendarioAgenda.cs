/*
 * Shows the appointments of the chosen date in a read-only grid. The constructor maps the
 * AgendaCompromissos properties onto the DevExpress SchedulerStorage appointment fields and loads
 * the matching rows into that storage once. ExibirDia then asks the storage for the selected day's
 * appointments each time the date changes. The data is not reloaded when the date changes, so new
 * entries appear only after the control is created again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BancoDados;
using DevExpress.XtraScheduler;

namespace Cadastros
{
    public class ucCalendarioAgenda : UserControl
    {
        public SchedulerStorage schedulerStorage1;
        /// <summary>
        /// components owns the SchedulerStorage created below and is disposed together with this
        /// control.
        /// </summary>
        private IContainer components = new Container();
        private DateTimePicker dtpDia = new DateTimePicker { Left = 10, Top = 10, Width = 200, Format = DateTimePickerFormat.Long };
        private DataGridView dgvCompromissos = new DataGridView
        {
            Left = 10, Top = 40, Width = 560, Height = 260, ReadOnly = true, AllowUserToAddRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
        };

        public ucCalendarioAgenda()
        {
            Text = "Agenda de Compromissos";
            Size = new Size(580, 310);
            Controls.AddRange(new Control[] { dtpDia, dgvCompromissos });

            schedulerStorage1 = new SchedulerStorage(components);
            // Each mapping names the AgendaCompromissos property that supplies that appointment
            // field, e.g. Start comes from StartDate and AppointmentId from id.
            AppointmentMappingInfo mapeamento = schedulerStorage1.Appointments.Mappings;
            mapeamento.AllDay = "AllDay";
            mapeamento.AppointmentId = "id";
            mapeamento.Description = "Description";
            mapeamento.End = "EndDate";
            mapeamento.Label = "Label";
            mapeamento.Location = "Location";
            mapeamento.RecurrenceInfo = "RecurrenceInfo";
            mapeamento.ReminderInfo = "ReminderInfo";
            mapeamento.ResourceId = "ResourceID";
            mapeamento.Start = "StartDate";
            mapeamento.Status = "Status";
            mapeamento.Subject = "Subject";
            mapeamento.Type = "Type";

            // compromissos do operador logado e os gerais (sem operador), exceto os do aplicativo
            int? idOperador = ConfiguracaoOperador.OperadorLogado?.id;
            using (VallaRelOnlineEntities modelo = new VallaRelOnlineEntities())
            {
                schedulerStorage1.Appointments.DataSource = modelo.AgendaCompromissos
                    .Where(c => (c.idOperador == null || c.idOperador == idOperador) && c.idUsuarioApp == null).ToList();
            }

            dtpDia.Value = DateTime.Today;
            dtpDia.ValueChanged += (s, e) => ExibirDia();
            // The ValueChanged handler is attached after Value is set, so this direct call shows
            // the first day.
            ExibirDia();
        }

        private void ExibirDia()
        {
            DateTime dia = dtpDia.Value.Date;
            // The range covers the whole chosen day, from midnight to one tick before the next
            // midnight, e.g. 00:00:00 to 23:59:59.9999999.
            dgvCompromissos.DataSource = schedulerStorage1.GetAppointments(dia, dia.AddDays(1).AddTicks(-1))
                .Select(a => new { Inicio = a.AllDay ? "Dia todo" : a.Start.ToString("HH:mm"), Fim = a.AllDay ? "" : a.End.ToString("dd/MM HH:mm"), Assunto = a.Subject, Local = a.Location, Descricao = a.Description })
                .ToList();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes the SchedulerStorage that was created with it.
            if (disposing) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
