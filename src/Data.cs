/*
 * Holds each parsed record as an Uzenet in three shared static lists that Program fills and reads;
 * soforok and adas_soforok are parallel, entry i of one matching entry i of the other.
 */
using System.Collections.Generic;

namespace ConsoleApp1
{
    public class Uzenet
    {
        public string nev;
        public int ora;
        public int perc;
        public int adasdb;
        public Uzenet(int ora, int perc, int adasdb, string nev)
        {
            this.ora = ora;
            this.perc = perc;
            this.adasdb = adasdb;
            this.nev = nev;
        }
    }

    public static class Data
    {
        public static List<Uzenet> adatok = new List<Uzenet>();
        public static List<string> soforok = new List<string>();
        public static List<int> adas_soforok = new List<int>();
    }


}
