/*
 * Turns a chosen .xls sheet into a text file of bracketed sections, written in Windows-1250. The
 * two file buttons fill the shared path fields first: the source directory and file name from the
 * open dialog, and the output path from the save dialog. The generate button then runs a fixed
 * chain over shared fields: the sheet goes into dstowary, its first table is written as a
 * semicolon-separated .csv beside the source, that .csv is parsed into dttowar, and dttowar
 * becomes the text in textBox1, which is finally saved. While demo holds "tak", loading stops
 * after three rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using fromXML.Properties;


namespace fromXML
{
    public partial class Form1 : Form
    {
        DataSet ds;
        /// <summary>
        /// Rows parsed for conversion; rebuilt from scratch by each load, so rows from an earlier
        /// run never carry over into epp.
        /// </summary>
        DataTable dttowar;
        /// <summary>
        /// Tables read from the workbook by zxls; converToCSV picks one by index.
        /// </summary>
        DataSet dstowary;
        /// <summary>
        /// odczytkatalog always ends with a backslash, so directory plus file name concatenate into
        /// a full path; zapis is the output path.
        /// </summary>
        string odczytkatalog = "", odczytplik = "", zapis = "";
        StringBuilder sb = new StringBuilder();
        /// <summary>
        /// While this equals "tak", both loaders stop after three accepted rows and show a message.
        /// </summary>
        string demo = "tak";
        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Builds the whole output text from dttowar, one item line and one item card per row, then
        /// puts it in textBox1 for dopliku to save. A cell that does not parse as a number throws,
        /// and button1_Click shows the message.
        /// </summary>
        void epp()
        {
       
            string tekst = "";
            string pozycje = "";
            string towary = "";
            for (int i = 0; i < dttowar.Rows.Count; i++)
            {

                //zmienne


                string symbol = (dttowar.Rows[i]["Symbol"].ToString() + "$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$").Remove(20).Replace("$", "").Replace("\"", "\"\"");
                // Padding with "$" and calling Remove(n) cuts the text to at most n characters
                // without failing on short input, then the "$" are stripped; for example "Kurtka"
                // padded keeps its first 50 characters and ends as "Kurtka". Any "$" typed in the
                // cell is lost too, and doubling quotes happens after the cut, so the result can
                // exceed the limit. A fixed set of characters is then mapped to Polish letters.
                string nazwa = (dttowar.Rows[i]["Nazwa"].ToString() + "$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$").Remove(50).Replace("\"", "\"\"").Replace("$", "").Replace("ú", "Ó").Replace("£", "Ł").Replace("Æ", "ł").Replace("º", "ż").Replace("í", "Ż").Replace("å", "ą").Replace("Å", "Ą").Replace("Ñ", "Ń").Replace("ñ", "ń").Replace("ÿ", "Ś").Replace("₧", "ś");
                // Same cut-and-map steps as the name, with a limit of 255 characters.
                string opis = (dttowar.Rows[i]["Opis"].ToString() + "$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$").Remove(255).Replace("\"", "\"\"").Replace("$", "").Replace("ú", "Ó").Replace("£", "Ł").Replace("Æ", "ł").Replace("º", "ż").Replace("í", "Ż").Replace("å", "ą").Replace("Å", "Ą").Replace("Ñ", "Ń").Replace("ñ", "ń").Replace("ÿ", "Ś").Replace("₧", "ś");
                // Dots become commas and spaces are dropped before parsing with the current
                // culture, so "2.5" parses as 2.5 only where the comma is the decimal separator.
                decimal ilosc = Convert.ToDecimal(dttowar.Rows[i]["Ilość"].ToString().Replace(".", ",").Replace(" ", ""));

                decimal nettozak = Convert.ToDecimal(dttowar.Rows[i]["zaknetto"].ToString().Replace(".", ",").Replace(" ", ""));
                // Written back with a dot; decimal keeps the parsed scale, so "2,26" becomes
                // "2.26".
                string netszt = nettozak.ToString().Replace(",", ".");

                // Gross unit price is net × (vat + 100) / 100 with no rounding; for example 2.26
                // at 23 gives 2.26 × 1.23 = 2.7798.
                decimal bruttozak = Convert.ToDecimal(dttowar.Rows[i]["zaknetto"].ToString().Replace(".", ",").Replace(" ", "")) * ((Convert.ToDecimal(dttowar.Rows[i]["vat"].ToString().Replace(".", ",").Replace(" ", "")) + 100m) / 100m);
                string bruszt = bruttozak.ToString().Replace(",", ".");

                decimal vat = Convert.ToDecimal(dttowar.Rows[i]["vat"].ToString().Replace(".", ",").Replace(" ", ""));
                string vatszt = vat.ToString().Replace(",", ".");

                // Line net is quantity × unit net; for example 2 × 2.26 = 4.52.
                decimal nettopoz = ilosc * nettozak;
                string netpoz = nettopoz.ToString().Replace(",", ".");

                // Line gross is 4.52 × 1.23 = 5.5596 in the same example.
                decimal bruttopoz = ilosc * nettozak * ((Convert.ToDecimal(dttowar.Rows[i]["vat"].ToString().Replace(".", ",").Replace(" ", "")) + 100m) / 100m);
                string brupoz = bruttopoz.ToString().Replace(",", ".");

                // VAT amount is the difference, 5.5596 − 4.52 = 1.0396, so net plus VAT always
                // equals gross exactly.
                decimal vatkwota = bruttopoz - nettopoz;
                string vatkw = vatkwota.ToString().Replace(",", ".");

                // Unit is cut to at most 10 characters the same way as the symbol.
                string jednostka = (dttowar.Rows[i]["jm"].ToString() + "$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$").Remove(10).Replace("$", "").Replace("\"", "\"\"");



                
                // Item line: 1-based position, symbol, unit, quantity twice, unit net twice, unit
                // gross, VAT rate, line net, VAT amount, line gross and line net again.
                pozycje = pozycje + (i + 1).ToString() + ",1,\"" + symbol + "\",1,0,0,0,0.0000,0.0000,\"" + jednostka + "\"," + ilosc.ToString().Replace(",", ".").Replace(" ", "") + "," + ilosc.ToString().Replace(",", ".").Replace(" ", "") + "," + netszt + "," + netszt + "," + bruszt + "," + vatszt + "," + netpoz + "," + vatkw + "," + brupoz + "," + netpoz + ",,\r\n";

                // The VAT rate appears quoted with ".00" removed and also as a number, so "23.00"
                // gives "23" and 23.00; the unit net price is repeated four times at the end.
                towary = towary + "1,\"" + symbol + "\",,,\"" + nazwa + "\",\"" + opis + "\",\"" + nazwa + "\",,,\"" + jednostka + "\",\"" + vatszt.Replace(".00", "") + "\"," + vatszt + ",\"" + vatszt.Replace(".00", "") + "\"," + vatszt + ",0.0000,0.0000,,0,,,,0.0000,0,,,0,\"szt.\",0.0000,0.0000,,0,,0,0,,,,\"" + netszt + "\",,\"" + netszt + "\",\"" + netszt + "\",\"" + netszt + "\"\r\n";
            }

            // Dates are today's date written year first (yyyyMMdd) with "000000" appended as the
            // time. Item lines go into the first [ZAWARTOSC] and item cards into the TOWARY section.
            tekst = "[INFO]\r\n\"1.05\",3,1250,\"Subiekt GT\",\" \",\" \",\" \",\" \",\" \",\" \",\" \",\" \",\" \",,\"002\",1,20111111111419,20111111111419,\"operator\",20111111111419,\"Polska\",\"PL\",,1\r\n\r\n[NAGLOWEK]\r\n\"FZ\",1,0,872,\"\",,\"podaj nr\",,,,,\"ABC\",\"abc\",\"abc\",,,,,\"ValraNex\",\"ValraNex\",," + DateTime.Now.ToString("yyyyMMdd") + "000000," + DateTime.Now.ToString("yyyyMMdd") + "000000," + DateTime.Now.ToString("yyyyMMdd") + "000000,2,1,\"Cena ostatniej dost.\",0.0000,0.0000,0.0000,0.0000,,0.0000,," + DateTime.Now.ToString("yyyyMMdd") + "000000,0.0000,0.0000,0,0,1,3,,\"operator\",,0.0000,0.0000,\"PLN\",1.0000,,,,,0,0,0,,0.0000,,0.0000,\"Polska\",\"PL\",0\r\n\r\n[ZAWARTOSC]\r\n" + pozycje + "[NAGLOWEK]\r\n\"KONTRAHENCI\"\r\n\r\n[ZAWARTOSC]\r\n0,\"ABCDATA\",\"abc\",\"abc\",,,,,,,,,,,,,,,,,,,,,,,,\"Polska\",\"PL\",0\r\n\r\n[NAGLOWEK]\r\n\"GRUPYKONTRAHENTOW\"\r\n\r\n[ZAWARTOSC]\r\n\"ABCDATA\",\"Podstawowa\"\r\n\r\n[NAGLOWEK]\r\n\"CECHYKONTRAHENTOW\"\r\n\r\n[ZAWARTOSC]\r\n\r\n[NAGLOWEK]\r\n\"TOWARY\"\r\n\r\n[ZAWARTOSC]\r\n" + towary + "[NAGLOWEK]\r\n\"CENNIK\"\r\n\r\n[ZAWARTOSC]\r\n\r\n[NAGLOWEK]\r\n\"GRUPYTOWAROW\"\r\n\r\n[ZAWARTOSC]\r\n\r\n[NAGLOWEK]\r\n\"CECHYTOWAROW\"\r\n\r\n[ZAWARTOSC]\r\n";
            // dopliku saves whatever textBox1 holds when it runs.
            textBox1.Text = tekst;


        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Both paths must be picked first, since every later step builds file names from them.
            if (zrodlo.Text == "" || wynik.Text == "")
            {
                MessageBox.Show("Podaj plik xls i epp");
            }
            else
            {
                try
                {
                    // Order matters: read the sheet, write it to a .csv beside it, parse that back
                    // into dttowar, build the text, then save it. An exception in any step skips
                    // the rest and its message is shown here.
                    zxls();
                    converToCSV(0);
                    DBF_Load();
                    epp();
                    dopliku();
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message);

                }
            }

        }
        /// <summary>
        /// Opens the chosen file read-only and reads it with the binary .xls reader into dstowary;
        /// the stream is closed by the using block even when reading fails.
        /// </summary>
        void zxls()// wczytuje xls
        {

            try
            {
                using (FileStream stream = File.Open(odczytkatalog + odczytplik, FileMode.Open, FileAccess.Read))
                {
                    Excel.IExcelDataReader excelReader;
                    excelReader = Excel.ExcelReaderFactory.CreateBinaryReader(stream);

                    dstowary = excelReader.AsDataSet();
                    excelReader.Close();
                }

            }
            catch
            {
                // Stops button1_Click, so an earlier sheet is not converted in place of this one.
                throw new Exception("Plik xls Zajęty przez inny program");
            }


        }
        /// <summary>
        /// Writes every row of the chosen table to the source path plus ".csv", for example
        /// "towary.xls.csv", replacing any earlier file. Each cell is followed by ";", so a row of
        /// six cells splits back into seven fields, the last one empty.
        /// </summary>
        void converToCSV(int ind)
        {
            string output = "";
            for (int i = 0; i < dstowary.Tables[ind].Rows.Count; i++)
            {
                for (int j = 0; j < dstowary.Tables[ind].Columns.Count; j++)
                {
                    // A ";" inside a cell becomes ":" so the cell cannot split into extra fields
                    // when read back.
                    output = output + dstowary.Tables[ind].Rows[i][j].ToString().Replace(";", ":") + ";";
                }

                output += "\r\n";
            }

            // The same code page is used by DBF_Load, so Polish letters survive the round trip.
            System.Text.Encoding pl = System.Text.Encoding.GetEncoding("Windows-1250");
            StreamWriter plik = new StreamWriter(odczytkatalog + odczytplik + ".csv", false, pl);
            plik.Write(output);
            plik.Close();
        }
        /// <summary>
        /// Fills dttowar from sheet Arkusz1 through the Jet OLE DB provider, listing each row in
        /// textBox2. Errors are shown with the full exception text and not passed on; the finally
        /// block closes the connection in every case.
        /// </summary>
        void xls()
        {
            textBox2.Text = "";
            dttowar = new DataTable();
            dttowar.Columns.Add("Symbol");
            dttowar.Columns.Add("Nazwa");
            dttowar.Columns.Add("Opis");
            dttowar.Columns.Add("Ilość");
            dttowar.Columns.Add("zaknetto");
            dttowar.Columns.Add("vat");
            string getFilePath = odczytkatalog + odczytplik;
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + getFilePath + ";Extended Properties=Excel 8.0";
            OleDbConnection oleCon = new OleDbConnection(connectionString);
            oleCon.Open();
            try
            {
                DataSet dataSetExcelSheet = new DataSet();
                // The "$" after the sheet name addresses the whole sheet in Jet's Excel syntax;
                // the five named columns must exist in its header row.
                OleDbDataAdapter oleAdap = new OleDbDataAdapter(" SELECT symbol ,nazwa,cena,ilość,vat FROM [Arkusz1$]  ", oleCon);
                oleAdap.FillSchema(dataSetExcelSheet, SchemaType.Source);
                oleAdap.Fill(dataSetExcelSheet);
                oleCon.Close();

                int index = 0;
                foreach (DataRow row in dataSetExcelSheet.Tables[0].Rows)
                {
                    string wiersz = string.Format("Symbol:={0}, Nazwa={1}, ilość={2}, Cena netto={3}, VAT={4}\r\n",
                    dataSetExcelSheet.Tables[0].Rows[index]["Symbol"].ToString(),
                    dataSetExcelSheet.Tables[0].Rows[index]["nazwa"].ToString(),
                    dataSetExcelSheet.Tables[0].Rows[index]["cena"].ToString(),
                    dataSetExcelSheet.Tables[0].Rows[index]["ilość"].ToString(),
                    dataSetExcelSheet.Tables[0].Rows[index]["vat"].ToString());
                    textBox2.Text = textBox2.Text + wiersz;

                    dttowar.Rows.Add(
                                       dataSetExcelSheet.Tables[0].Rows[index]["Symbol"].ToString(),
                                       dataSetExcelSheet.Tables[0].Rows[index]["nazwa"].ToString(),
                                        "",
                                       dataSetExcelSheet.Tables[0].Rows[index]["cena"].ToString(),
                                       dataSetExcelSheet.Tables[0].Rows[index]["ilość"].ToString(),
                                       dataSetExcelSheet.Tables[0].Rows[index]["vat"].ToString()
                    );
                    index++;
                    if (demo == "tak" && index >= 3)
                    {
                        MessageBox.Show("Demo importuje 3 pozycje");
                        break;
                    }



                }

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());

            }
            finally
            {
                oleCon.Close();


            }
        }
        /// <summary>
        /// Parses the .csv written by converToCSV into dttowar, listing each accepted row in
        /// textBox2. Each accepted line needs at least seven fields, which means at least six sheet
        /// columns; a shorter line throws, and button1_Click shows the message.
        /// </summary>
        void DBF_Load()
        {
            textBox2.Text = "";
            dttowar = new DataTable();
            dttowar.Columns.Add("Symbol");
            dttowar.Columns.Add("Nazwa");
            dttowar.Columns.Add("jm");
            dttowar.Columns.Add("Opis");
            dttowar.Columns.Add("Ilość");
            dttowar.Columns.Add("zaknetto");
            dttowar.Columns.Add("vat");
            using (StreamReader sr = new StreamReader(odczytkatalog + odczytplik + ".csv", System.Text.Encoding.GetEncoding(1250)))
            {
                int index = 0;
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] komorki = line.Split(';');
                    // The header row is skipped by its first cell, and rows with an empty symbol
                    // or name are skipped, so blank rows never count toward the demo limit.
                    if (komorki[0] != "Symbol" && komorki[0] != "symbol" && komorki[0] != "" && komorki[1] != "")
                    {
                        string wiersz = string.Format("Symbol:={0}, Nazwa={1}, jm={2}, opis={3}, ilość={4}, Cena netto={5}, VAT={6}\r\n",
                    komorki[0], komorki[1], komorki[2], komorki[3], komorki[4], komorki[5], komorki[6]);
                        textBox2.Text = textBox2.Text + wiersz;

                        // Field order must match the column order above: symbol, name, unit,
                        // description, quantity, net price, VAT.
                        dttowar.Rows.Add(
                                         komorki[0], komorki[1], komorki[2], komorki[3],
                                         komorki[4], komorki[5], komorki[6]
                        );
                        index++;
                        if (demo == "tak" && index >= 3)
                        {
                            MessageBox.Show("Demo importuje 3 pozycje");
                            break;
                        }

                    }


                }
            }


        }
        /// <summary>
        /// Stores the directory with a trailing backslash and the bare file name, which zxls,
        /// converToCSV and DBF_Load join into paths.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Pliki kodów (*.xls)|*.xls";

            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                string sciezka = openFileDialog1.FileName;

                if (System.IO.File.Exists(sciezka))
                {
                    odczytkatalog = System.IO.Path.GetDirectoryName(sciezka) + "\\";
                    odczytplik = System.IO.Path.GetFileName(sciezka);

                    zrodlo.Text = sciezka;
                }
            }
        }

        /// <summary>
        /// The dialog is new each time, so cancelling leaves FileName empty and the earlier output
        /// path stays unchanged.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "pliki kod(*.epp)|*.epp";
            saveFileDialog1.Title = "Zapisz plik epp";
            saveFileDialog1.ShowDialog();
            if (saveFileDialog1.FileName != "")
            {
                wynik.Text = saveFileDialog1.FileName;
                zapis = wynik.Text;
            }
        }

        /// <summary>
        /// Deleting first and then opening in append mode means the file ends up with only the new
        /// text; WriteLine adds a final line break. Any failure is reported with the same message
        /// and is not passed on.
        /// </summary>
        void dopliku()
        {
            try
            {
                StreamWriter wr;

                if (System.IO.File.Exists(zapis))
                {
                    File.Delete(zapis);
                }
                wr = new StreamWriter(zapis, true, System.Text.Encoding.GetEncoding("Windows-1250"));
                //(zapisanie do pliku)
                wr.WriteLine(textBox1.Text);

                wr.Flush();
                wr.Close();
                MessageBox.Show("Wykonano konwersję do pliku epp, teraz wystarczy go wczytać do SubiektaGT");
            }
            catch
            {
                MessageBox.Show("Plik epp Zajęty przez Subiekta lub inny program");
            }
        }
    }
}
