using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace fromXML.Tests
{
    /// <summary>
    /// Drives Form1 as its buttons do: the fields are set as the file dialogs would set them and
    /// every message box is answered by a timer. Runs in the Polish culture (LANG=pl_PL.UTF-8).
    /// </summary>
    public class Form1Tests : IDisposable
    {
        const BindingFlags prywatne = BindingFlags.Instance | BindingFlags.NonPublic;
        Form1 form = new Form1();
        string katalog = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public Form1Tests()
        {
            Directory.CreateDirectory(katalog);
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(katalog, true);
        }

        TextBox Pole(string nazwa)
        {
            return (TextBox)typeof(Form1).GetField(nazwa, prywatne).GetValue(form);
        }

        void Ustaw(string nazwa, string wartosc)
        {
            typeof(Form1).GetField(nazwa, prywatne).SetValue(form, wartosc);
        }

        /// <summary>What "Plik XLS" and "Plik EPP" leave behind.</summary>
        void Wybierz(string xls, string epp)
        {
            Ustaw("odczytkatalog", Path.GetDirectoryName(xls) + "\\");
            Ustaw("odczytplik", Path.GetFileName(xls));
            Pole("zrodlo").Text = xls;
            Ustaw("zapis", epp);
            Pole("wynik").Text = epp;
        }

        /// <summary>Copies a sheet from the test's folder into katalog.</summary>
        string Arkusz(string nazwa)
        {
            string xls = Path.Combine(katalog, nazwa);
            File.Copy(nazwa, xls);
            return xls;
        }

        /// <summary>Clicks "Generuj" and returns how many messages were answered.</summary>
        int Generuj()
        {
            List<Form> zamkniete = new List<Form>();
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f != form && !zamkniete.Contains(f))
                    {
                        zamkniete.Add(f);
                        f.Close();
                    }
                }
            };
            timer.Start();
            typeof(Form1).GetMethod("button1_Click", prywatne).Invoke(form, new object[] { null, EventArgs.Empty });
            timer.Stop();
            return zamkniete.Count;
        }

        static string[] Sekcja(string tekst, string naglowek)
        {
            const string zawartosc = "[ZAWARTOSC]\r\n";
            int od = tekst.IndexOf(zawartosc, tekst.IndexOf(naglowek)) + zawartosc.Length;
            return tekst.Substring(od, tekst.IndexOf("[NAGLOWEK]", od) - od).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void GenerujZamieniaArkuszNaEpp()
        {
            string xls = Arkusz("cennik.xls");
            string epp = Path.Combine(katalog, "wynik.epp");
            Wybierz(xls, epp);

            // The trial limit's message and the one that tells the file is written.
            Assert.Equal(2, Generuj());
            Assert.True(File.Exists(xls + ".csv"));
            string tekst = File.ReadAllText(epp, Encoding.GetEncoding(1250));

            string fz = tekst.Split(new[] { "\r\n" }, StringSplitOptions.None).Single(l => l.StartsWith("\"FZ\""));
            Assert.Equal(4, fz.Split(',').Count(pole => pole == DateTime.Now.ToString("yyyyMMdd") + "000000"));

            // The header, the row with no symbol and the fourth item (trial limit) are left out.
            string[] pozycje = Sekcja(tekst, "\"FZ\"");
            Assert.Equal(3, pozycje.Length);
            Assert.Equal("1,1,\"KurtCzer1234\",1,0,0,0,0.0000,0.0000,\"szt.\",2,2,10,10,12.30,23,20,4.60,24.60,20,,", pozycje[0]);
            Assert.StartsWith("2,1,\"ŻÓŁW-1\",1,0,0,0,0.0000,0.0000,\"kg\",1.5,1.5,12.25,12.25,", pozycje[1]);
            Assert.Equal(3, Sekcja(tekst, "\"TOWARY\"").Length);
            Assert.DoesNotContain("DEF", tekst);
            Assert.DoesNotContain("Bez symbolu", tekst);

            Assert.Contains("\"Kurtka \"\"Zima\"\"\"", tekst);
            Assert.Contains("\"Opis: z średnikiem\"", tekst);
            Assert.Contains("\"Żółw gęślą jaźń\"", tekst);
            Assert.Contains("\"Łódź\"", tekst);

            Assert.Equal(3, Pole("textBox2").Lines.Count(l => l.StartsWith("Symbol:=")));
        }

        [Fact]
        public void GenerujBezPlikowTylkoPyta()
        {
            Assert.Equal(1, Generuj());
            Assert.Equal("", Pole("textBox1").Text);
            Assert.Empty(Directory.GetFileSystemEntries(katalog));
        }

        [Fact]
        public void BrakPlikuXlsNieZapisujeEpp()
        {
            // The sheet read before must not be written in place of the missing one.
            Wybierz(Arkusz("cennik.xls"), Path.Combine(katalog, "poprzedni.epp"));
            Generuj();
            string epp = Path.Combine(katalog, "wynik.epp");
            Wybierz(Path.Combine(katalog, "brak.xls"), epp);

            Assert.Equal(1, Generuj());
            Assert.False(File.Exists(epp));
        }

        [Fact]
        public void ZlaIloscKonczySieKomunikatem()
        {
            // An Excel 2.x sheet whose only item has "dwie" as its quantity.
            string epp = Path.Combine(katalog, "wynik.epp");
            Wybierz(Arkusz("zla-ilosc.xls"), epp);

            Assert.Equal(1, Generuj());
            Assert.False(File.Exists(epp));
        }

        [Fact]
        public void NiezapisywalnyEppKonczySieKomunikatem()
        {
            string epp = Path.Combine(katalog, "folder.epp");
            Directory.CreateDirectory(epp);
            Wybierz(Arkusz("cennik.xls"), epp);

            // The trial limit's message and the one that the file could not be written.
            Assert.Equal(2, Generuj());
            Assert.Contains("\"KurtCzer1234\"", Pole("textBox1").Text);
            Assert.False(File.Exists(epp));
        }
    }
}
