// Stand-in for DevExpress XtraScheduler (not available here): a SchedulerStorage maps the rows of its
// Appointments.DataSource to appointments through the property names in Mappings (Resources likewise),
// answers GetAppointments for a period, writes appointment changes back to the rows raising
// AppointmentsChanged, and raises ReminderAlert when a reminder is due (ReminderInfo mapped to a
// number of minutes, or a time span, before the start).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraScheduler
{
    public class AppointmentMappingInfo
    {
        public string AllDay { get; set; }
        public string AppointmentId { get; set; }
        public string Description { get; set; }
        public string End { get; set; }
        public string Label { get; set; }
        public string Location { get; set; }
        public string RecurrenceInfo { get; set; }
        public string ReminderInfo { get; set; }
        public string ResourceId { get; set; }
        public string Start { get; set; }
        public string Status { get; set; }
        public string Subject { get; set; }
        public string Type { get; set; }
    }

    public class ResourceMappingInfo
    {
        public string Caption { get; set; }
        public string Id { get; set; }
    }

    internal static class Campo
    {
        public static object Ler(object linha, string nome)
        {
            if (linha == null || string.IsNullOrEmpty(nome)) return null;
            if (linha is DataRow dr) return dr.Table.Columns.Contains(nome) && dr[nome] != DBNull.Value ? dr[nome] : null;
            return TypeDescriptor.GetProperties(linha)[nome]?.GetValue(linha);
        }

        public static void Gravar(object linha, string nome, object valor)
        {
            if (linha == null || string.IsNullOrEmpty(nome)) return;
            if (linha is DataRow dr) { dr[nome] = valor ?? DBNull.Value; return; }
            var p = TypeDescriptor.GetProperties(linha)[nome];
            if (p == null || p.IsReadOnly) return;
            Type tipo = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
            p.SetValue(linha, valor == null ? null : tipo.IsInstanceOfType(valor) ? valor : Convert.ChangeType(valor, tipo, CultureInfo.InvariantCulture));
        }
    }

    public class Appointment
    {
        private readonly AppointmentStorage dono;
        internal Appointment(AppointmentStorage dono, object linha) { this.dono = dono; Row = linha; }

        public object Row { get; }
        private AppointmentMappingInfo M => dono.Mappings;
        private object Ler(string nome) => Campo.Ler(Row, nome);
        private void Gravar(string nome, object valor)
        {
            if (Equals(Ler(nome), valor)) return;
            Campo.Gravar(Row, nome, valor);
            dono.Storage?.OnAppointmentsChanged(new[] { this });
        }

        public object Id => Ler(M.AppointmentId);
        public string Subject { get => Ler(M.Subject) as string; set => Gravar(M.Subject, value); }
        public string Description { get => Ler(M.Description) as string; set => Gravar(M.Description, value); }
        public string Location { get => Ler(M.Location) as string; set => Gravar(M.Location, value); }
        public DateTime Start { get => Ler(M.Start) as DateTime? ?? DateTime.MinValue; set => Gravar(M.Start, value); }
        public DateTime End { get => Ler(M.End) as DateTime? ?? Start; set => Gravar(M.End, value); }
        public bool AllDay { get => Ler(M.AllDay) as bool? ?? false; set => Gravar(M.AllDay, value); }
        public object Label { get => Ler(M.Label); set => Gravar(M.Label, value); }
        public object Status { get => Ler(M.Status); set => Gravar(M.Status, value); }
        public object Type { get => Ler(M.Type); set => Gravar(M.Type, value); }
        public object ResourceId { get => Ler(M.ResourceId); set => Gravar(M.ResourceId, value); }
        public string RecurrenceInfo { get => Ler(M.RecurrenceInfo)?.ToString(); set => Gravar(M.RecurrenceInfo, value); }
        public string ReminderInfo { get => Ler(M.ReminderInfo)?.ToString(); set => Gravar(M.ReminderInfo, value); }

        // An all-day appointment covers whole days from its start date.
        internal DateTime Inicio => AllDay ? Start.Date : Start;
        internal DateTime Fim => AllDay ? (End.Date > Start.Date ? End.Date : Start.Date.AddDays(1)) : End;

        /// <summary>
        /// Only a whole number of minutes or a time span is read; DevExpress keeps reminder data as
        /// XML in this field, which fails both parses here and counts as no reminder.
        /// </summary>
        internal TimeSpan? Antecedencia
        {
            get
            {
                string r = ReminderInfo;
                if (string.IsNullOrWhiteSpace(r)) return null;
                if (int.TryParse(r, NumberStyles.Integer, CultureInfo.InvariantCulture, out int minutos)) return TimeSpan.FromMinutes(minutos);
                return TimeSpan.TryParse(r, CultureInfo.InvariantCulture, out var ts) ? ts : (TimeSpan?)null;
            }
        }
    }

    public class AppointmentBaseCollection : List<Appointment> { }

    public class AppointmentStorage
    {
        private object dataSource;
        private List<Appointment> itens = new List<Appointment>();
        internal SchedulerStorage Storage;
        internal AppointmentStorage(SchedulerStorage storage) { Storage = storage; }

        public AppointmentMappingInfo Mappings { get; } = new AppointmentMappingInfo();
        public IList<Appointment> Items => itens.AsReadOnly();
        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                IEnumerable linhas = value is DataTable t ? t.Rows : value as IEnumerable;
                itens = linhas == null ? new List<Appointment>() : linhas.Cast<object>().Select(l => new Appointment(this, l)).ToList();
            }
        }
    }

    public class Resource
    {
        internal Resource(object id, string caption, object row) { Id = id; Caption = caption; Row = row; }
        public object Id { get; }
        public string Caption { get; }
        public object Row { get; }
    }

    public class ResourceStorage
    {
        private object dataSource;
        public ResourceMappingInfo Mappings { get; } = new ResourceMappingInfo();
        public IList<Resource> Items { get; private set; } = new List<Resource>();
        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                IEnumerable linhas = value is DataTable t ? t.Rows : value as IEnumerable;
                Items = linhas == null ? new List<Resource>() : linhas.Cast<object>().Select(l => new Resource(Campo.Ler(l, Mappings.Id), Campo.Ler(l, Mappings.Caption)?.ToString(), l)).ToList();
            }
        }
    }

    public class PersistentObjectsEventArgs : EventArgs
    {
        public PersistentObjectsEventArgs(IList objects) { Objects = objects; }
        public IList Objects { get; }
    }

    public delegate void PersistentObjectsEventHandler(object sender, PersistentObjectsEventArgs e);

    public class ReminderEventArgs : EventArgs
    {
        public ReminderEventArgs(IList<Appointment> appointments) { Appointments = appointments; }
        public IList<Appointment> Appointments { get; }
    }

    public delegate void ReminderEventHandler(object sender, ReminderEventArgs e);

    public class SchedulerStorage : Component, ISupportInitialize
    {
        private readonly HashSet<string> avisados = new HashSet<string>();
        private ReminderEventHandler reminderAlert;
        private Timer relogio;

        public SchedulerStorage() { Appointments = new AppointmentStorage(this); }
        public SchedulerStorage(IContainer container) : this() { container?.Add(this); }

        public AppointmentStorage Appointments { get; }
        public ResourceStorage Resources { get; } = new ResourceStorage();

        public event PersistentObjectsEventHandler AppointmentsChanged;

        // Subscribing starts a UI timer that looks for due reminders every 30 seconds.
        public event ReminderEventHandler ReminderAlert
        {
            add
            {
                reminderAlert += value;
                if (relogio == null)
                {
                    relogio = new Timer { Interval = 30000 };
                    relogio.Tick += (s, e) => VerificarLembretes(DateTime.Now);
                    relogio.Start();
                }
            }
            remove { reminderAlert -= value; }
        }

        public AppointmentBaseCollection GetAppointments(DateTime start, DateTime end) { return GetAppointments(start, end, false); }

        /// <summary>
        /// useTimeZone is ignored, and recurring appointments are not expanded into occurrences as
        /// DevExpress does; each row stays one appointment with its stored start and end.
        /// </summary>
        public AppointmentBaseCollection GetAppointments(DateTime start, DateTime end, bool useTimeZone)
        {
            var lista = new AppointmentBaseCollection();
            lista.AddRange(Appointments.Items.Where(a => a.Inicio <= end && (a.Fim > start || a.Fim == a.Inicio && a.Inicio >= start)).OrderBy(a => a.Inicio));
            return lista;
        }

        internal void OnAppointmentsChanged(IList objetos) { AppointmentsChanged?.Invoke(this, new PersistentObjectsEventArgs(objetos)); }

        public void VerificarLembretes(DateTime agora)
        {
            var devidos = Appointments.Items.Where(a => a.Antecedencia.HasValue && agora >= a.Inicio - a.Antecedencia.Value && agora < a.Fim
                && avisados.Add((a.Id ?? a.Row.GetHashCode()) + "|" + a.Inicio.Ticks)).ToList();
            if (devidos.Count > 0) reminderAlert?.Invoke(this, new ReminderEventArgs(devidos));
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) relogio?.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraScheduler.Forms
{
    public class RemindersForm : Form
    {
        private readonly ListBox lista = new ListBox { Dock = DockStyle.Fill };

        /// <summary>
        /// This stub only lists each due appointment in a list box; the DevExpress reminders form
        /// also lets the user dismiss or snooze reminders, which this one cannot.
        /// </summary>
        public RemindersForm(SchedulerStorage storage)
        {
            Storage = storage;
            Text = "Lembretes";
            Size = new System.Drawing.Size(420, 240);
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            var ok = new Button { Text = "Fechar", Dock = DockStyle.Bottom };
            ok.Click += (s, e) => Close();
            Controls.Add(lista);
            Controls.Add(ok);
        }

        public SchedulerStorage Storage { get; }

        public void OnReminderAlert(ReminderEventArgs e)
        {
            foreach (var a in e.Appointments)
                lista.Items.Add(a.Inicio.ToString("g") + " - " + a.Subject + (string.IsNullOrEmpty(a.Location) ? "" : " (" + a.Location + ")"));
            if (!Visible) Show();
        }
    }
}
