/*
 * Spells out the rounded value in Portuguese words. ToString splits it into whole reais and
 * two-digit centavos. Inteiro breaks a whole number into groups of three digits with scale words,
 * and Centena spells one group from 1 to 999. The connector "e" is placed between groups by
 * Inteiro and inside a group by Centena, and a negative value gets "menos" in front.
 */
using System;
using System.Collections.Generic;

namespace Cadastros
{
    // Valor monetário por extenso, em reais e centavos.
    public class NumeroPorExtenso
    {
        private static readonly string[] unidades = { "zero", "um", "dois", "três", "quatro", "cinco", "seis", "sete", "oito", "nove",
            "dez", "onze", "doze", "treze", "quatorze", "quinze", "dezesseis", "dezessete", "dezoito", "dezenove" };
        private static readonly string[] dezenas = { "", "", "vinte", "trinta", "quarenta", "cinquenta", "sessenta", "setenta", "oitenta", "noventa" };
        private static readonly string[] centenas = { "", "cento", "duzentos", "trezentos", "quatrocentos", "quinhentos", "seiscentos", "setecentos", "oitocentos", "novecentos" };
        private static readonly string[] escalasSingular = { "", "mil", "milhão", "bilhão", "trilhão" };
        private static readonly string[] escalasPlural = { "", "mil", "milhões", "bilhões", "trilhões" };

        private readonly decimal valor;

        public NumeroPorExtenso(decimal valor)
        {
            // Math.Round on a decimal rounds halves to even, so 1.005 becomes 1.00 and 1.015
            // becomes 1.02.
            this.valor = Math.Round(valor, 2);
        }

        public override string ToString()
        {
            decimal absoluto = Math.Abs(valor);
            long inteiro = (long)Math.Truncate(absoluto);
            // After rounding the fraction has at most two digits, so the cast is exact: 12.34
            // gives 34 centavos.
            int centavos = (int)((absoluto - inteiro) * 100);
            string texto;

            if (inteiro == 0 && centavos == 0)
                texto = "zero reais";
            else
            {
                texto = "";
                if (inteiro > 0)
                {
                    texto = Inteiro(inteiro);
                    // "um milhão de reais", mas "um milhão e dez reais"
                    texto += (inteiro >= 1000000 && inteiro % 1000000 == 0) ? " de" : "";
                    texto += inteiro == 1 ? " real" : " reais";
                }
                if (centavos > 0)
                    texto += (texto.Length > 0 ? " e " : "") + Inteiro(centavos) + (centavos == 1 ? " centavo" : " centavos");
            }
            // The sign is added only at the end: -1.50 gives "menos um real e cinquenta centavos".
            return valor < 0 ? "menos " + texto : texto;
        }

        /// <summary>
        /// Requires numero &gt; 0: for zero the list stays empty and partes[0] throws, and ToString
        /// only calls it with positive values. Groups are collected lowest first, then spelled from
        /// the highest down, skipping zero groups.
        /// </summary>
        private static string Inteiro(long numero)
        {
            var grupos = new List<int>();
            while (numero > 0)
            {
                grupos.Add((int)(numero % 1000));
                numero /= 1000;
            }

            var partes = new List<string>();
            var valoresPartes = new List<int>();
            for (int i = grupos.Count - 1; i >= 0; i--)
            {
                int g = grupos[i];
                if (g == 0) continue;
                string parte;
                // Exactly one thousand is "mil", not "um mil", while millions keep "um" with the
                // singular scale: 1000000 gives "um milhão".
                if (i == 1 && g == 1)
                    parte = "mil";
                else
                    parte = Centena(g) + (i > 0 ? " " + (g == 1 ? escalasSingular[i] : escalasPlural[i]) : "");
                partes.Add(parte);
                valoresPartes.Add(g);
            }

            string resultado = partes[0];
            for (int i = 1; i < partes.Count; i++)
            {
                bool ultimo = i == partes.Count - 1;
                int g = valoresPartes[i];
                // Only the last non-zero group gets "e", and only when it is below 100 or a round
                // hundred: 1100 gives "mil e cem", 2005 "dois mil e cinco", but 1250 gives "mil
                // duzentos e cinquenta".
                resultado += (ultimo && (g < 100 || g % 100 == 0)) ? " e " + partes[i] : " " + partes[i];
            }
            return resultado;
        }

        private static string Centena(int numero)
        {
            // 100 alone is "cem", while 101 to 199 use "cento": 150 gives "cento e cinquenta".
            if (numero == 100) return "cem";
            int c = numero / 100, resto = numero % 100;
            string texto = centenas[c];
            if (resto == 0) return texto;
            // Below 20 the number is a single word; from 20 up it is the tens word plus "e" and
            // the units: 47 gives "quarenta e sete".
            string dezena = resto < 20 ? unidades[resto] : dezenas[resto / 10] + (resto % 10 > 0 ? " e " + unidades[resto % 10] : "");
            return texto.Length > 0 ? texto + " e " + dezena : dezena;
        }
    }
}
