/*
 * Reads cb.txt into Data.adatok in Main, then runs the numbered tasks in order, printing to the
 * console and writing cb2.txt. Soforok must run before Feladat8 and Adas_soforok, and Adas_soforok
 * before Feladat9, since each reads a list the earlier step filled.
 */
using System;
using System.IO;

namespace ConsoleApp1
{
    internal class Program
    {
        public static int Feladat3()
        {
            return Data.adatok.Count;
        }

        public static bool Feladat4()
        {
            foreach (var b in Data.adatok)
            {
                if (b.adasdb == 4)
                {
                    return true;
                }    
            }
            return false;
        }

        public static void Feladat5()
        {
            Console.Write("5. feladat: Kérek egy nevet: ");
            string beker = Console.ReadLine();
            int beker_ertek = 0;
            foreach (var b in Data.adatok)
            {
                if (b.nev == beker)
                {
                    beker_ertek += b.adasdb;
                }
            }
            // A name whose records add up to zero broadcasts gets the same message as an unknown
            // name.
            if (beker_ertek != 0)
            {
                Console.WriteLine($"\t{beker} {beker_ertek}x használta a CB-rádiót.");
            }
            else
            {
                Console.WriteLine($"\tNincs ilyen nevű sofőr.");
            }
        }
        public static int AtszamolPercre(int ora, int perc)
        {
            // For example, 6 hours 15 minutes gives 6*60+15 = 375.
            return ora * 60 + perc;
        }

        public static void Feladat7()
        {
            // FileMode.Create replaces any existing cb2.txt.
            var fs = new FileStream("cb2.txt", FileMode.Create, FileAccess.Write);
            var sw = new StreamWriter(fs);
            sw.WriteLine("Kezdes;Nev;AdasDb");
            foreach (var b in Data.adatok)
            {
                sw.WriteLine(string.Format("{0};{1};{2}",AtszamolPercre(b.ora, b.perc), b.nev, b.adasdb));
            }
            // Closing the writer flushes its buffered lines before the stream closes.
            sw.Close();
            fs.Close();
        }

        public static void Soforok()
        {
            foreach (var b in Data.adatok)
            {
                // Names keep first-seen order, which lets Adas_soforok line its totals up with
                // soforok.
                if (!Data.soforok.Contains(b.nev))
                {
                    Data.soforok.Add(b.nev);
                }
            }
        }

        public static int Feladat8()
        {
            return Data.soforok.Count;
        }

        public static void Adas_soforok()
        {
            foreach (var s in Data.soforok)
            {
                int sum = 0;
                foreach (var b in Data.adatok)
                {
                    if (s == b.nev)
                    {
                        sum += b.adasdb;
                    }
                }
                // Appends, so adas_soforok[i] is the total for soforok[i] only when the list
                // started empty.
                Data.adas_soforok.Add(sum);
            }
        }

        public static void Feladat9()
        {
            Console.WriteLine("9. feladat: Legtöbb adást indító sofőr");
            int max = 0;
            // Index 0 is the first best; the strict comparison keeps the earliest driver on ties,
            // so totals [3,5,5] pick index 1. With no drivers, reading index 0 throws.
            for (int i = 1; i < Data.adas_soforok.Count; i++)
            {
                if (Data.adas_soforok[i] > Data.adas_soforok[max])
                {
                    max = i;
                }
            }
            Console.WriteLine("\tNév: " + Data.soforok[max]);
            Console.WriteLine($"\tAdások száma: {Data.adas_soforok[max]}");
        }

        static void Main(string[] args)
        {
            Data.adatok.Clear();
            var fs = new FileStream("cb.txt", FileMode.Open, FileAccess.Read);
            var sr = new StreamReader(fs);
            // Splitting on '\n' leaves any '\r' at the end of each line, where it falls in the
            // name field.
            string[] sor = sr.ReadToEnd().TrimEnd('\r', '\n').Split('\n');
            sr.Close();
            fs.Close();
            // Skips the header line; the trailing newlines are trimmed above, so a file with or
            // without a final newline keeps its last record.
            for (int i = 1; i < sor.Length; i++)
            {
                var darab = sor[i].Split(';');
                // Each line holds hour;minute;count;name in that order; fewer than four fields or
                // a non-numeric number field throws.
                Data.adatok.Add(new Uzenet(int.Parse(darab[0]), int.Parse(darab[1]), int.Parse(darab[2]), darab[3].TrimEnd('\r')));
            }
            Console.WriteLine($"3. feladat: Bejegyzések száma: {Feladat3()}");
            if (Feladat4())
                Console.WriteLine("4. feladat: Volt négy adást indító sofőr.");
            else
                Console.WriteLine("4. feladat: Nem volt négy adást indító sofőr.");

            Feladat5();
            Feladat7();
            Soforok();
            Console.WriteLine($"8. feladat: Sofőrök száma: {Feladat8()} fő");

            Adas_soforok();
            Feladat9();
        }
    }
}
