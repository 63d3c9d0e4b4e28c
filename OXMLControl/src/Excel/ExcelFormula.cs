/*
 * Integer-only statistics over arrays of cell strings. CountF and SumF both treat an entry as data
 * only when int.TryParse accepts it, so blanks, text and decimals like "1.5" are ignored. AverageF
 * combines those two results. TTest filters the two samples with the same rule and builds a paired
 * or pooled-variance t statistic with its degrees of freedom. It then passes them to GetTDist,
 * which turns them into a tail probability; every rejected input returns -1 instead.
 */
using System;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace OXMLControl.Excel
{
    public class ExcelFormula
    {

        #region 内部関数
        /// <summary>
        /// Counts only entries that parse as int; {"3", "", "x", "-2"} gives 2.
        /// </summary>
        public static int CountF(string[] data)
        {
            //returnする値
            int returnVal = 0;
            for (int i = 0; i < data.Length; i++)
            {
                //要素にデータがない場合、数値でない場合は飛ばしたいので(SumFと同じく)
                int converrtVal;
                if (data[i] != null && data[i] != "" && int.TryParse(data[i], out converrtVal))
                {
                    returnVal++;
                }
            }
            return returnVal;
        }
        /// <summary>
        /// Adds the int value of every entry that parses; int.TryParse fails on null, empty and
        /// non-integer text, so those add nothing.
        /// </summary>
        public static int SumF(string[] data)
        {
            //returnする値
            int returnVal = 0;
            for (int i = 0; i < data.Length; i++)
            {
                //要素にデータがない場合は飛ばしたいので
                if (data[i] != null || data[i] != "")
                {
                    int converrtVal;
                    if(int.TryParse(data[i],out converrtVal))
                    {
                        returnVal = returnVal + converrtVal;
                    }

                }
            }
            return returnVal;
        }
        /// <summary>
        /// Sum and count cover the same parseable entries, so {"2", "4", "x"} gives 6 / 2 = 3.0;
        /// with no parseable entry this is 0.0 / 0.0, which yields NaN rather than an error.
        /// </summary>
        public static double AverageF(string[] data)
        {
            //returnする値
            int Sum = ExcelFormula.SumF(data);
            int Count = ExcelFormula.CountF(data);
            return (double)Sum / (double)Count;
        }

        /// <summary>
        /// TTestを取る関数
        /// type
        /// 1:対
        /// 2:等分散性
        /// </summary>
        public static double TTest(string[] data1, string[] data2, int mode, int type)
        {

            // Only mode 2 is accepted, and any other mode returns -1; the value returned on
            // success is GetTDist's probability that |T| is at least |t|.
            if (mode != 2)
            {
                return -1;
            }
            //等分散が仮定できるか、相応しくない値の場合はエラー
            if (type != 1 && type != 2)
            {
                return -1;
            }
            //エラーやnull値のデータがある場合は、飛ばす
            int count1 = ExcelFormula.CountF(data1);
            int count2 = ExcelFormula.CountF(data2);

            //データがない場合は、Tテスト飛ばす
            if (count1 == 0 || count2 == 0)
            {
                return -1;
            }

            //対のデータ数が違う場合はエラー
            if (type == 1 && data1.Length != data2.Length)
            {
                // The paired check compares raw array lengths, so unparseable entries still count
                // toward equal length here.
                return -1;
            }

            //t値を求める変数
            double tVal = 0;

            //T分布の自由度
            double df = 0;

            #region type1(対)
            if (type == 1)
            {
                //全データの差を全部足した変数
                double SumVal = 0;

                //全体的な差の平均を求める変数
                double Ave = 0;

                //分散を求める式
                double Sabun = 0;

                //データ数
                int dataCount = 0;
                //誤字、NULL値のあるデータはカウントに含まれないので注意(MS計算を参考)
                for (int i = 0; i < data1.Length; i++)
                {
                    // A pair counts only when both sides parse, so a row with one blank side is
                    // dropped from both samples.
                    if (data1[i] != null && data1[i] != "" && int.TryParse(data1[i], out _) &&
                        data2[i] != null && data2[i] != "" && int.TryParse(data2[i], out _))
                    {

                        int data1_val = System.Convert.ToInt32(data1[i]);
                        int data2_val = System.Convert.ToInt32(data2[i]);

                        SumVal = SumVal + (data1_val - data2_val);

                        dataCount = dataCount + 1;
                    }
                }
                //対のデータが2組ない場合は、分散が出ないのでエラー
                if (dataCount < 2)
                {
                    // Fewer than two usable pairs leaves n - 1 = 0 in the variance divisor.
                    return -1;
                }
                //全体的な差の平均
                Ave = SumVal / dataCount;


                //分散を求める
                for (int i = 0; i < data1.Length; i++)
                {
                    if (data1[i] != null && data1[i] != "" && int.TryParse(data1[i], out _) &&
                       data2[i] != null && data2[i] != "" && int.TryParse(data2[i], out _))
                    {
                        int data1_val = System.Convert.ToInt32(data1[i]);
                        int data2_val = System.Convert.ToInt32(data2[i]);

                        // Sabun is the sum of squared deviations of each pair's difference from
                        // the mean difference Ave.
                        Sabun = Sabun + (data1_val - data2_val - Ave) * (data1_val - data2_val - Ave);
                    }
                }

                //ストゥデントのT分布取得する

                tVal = Ave / (Math.Sqrt(Sabun) / (Math.Sqrt(dataCount * (dataCount - 1))));
                // The line above gives mean / (sd / sqrt(n)), with sd = sqrt(Sabun / (n - 1)). For
                // 5,7,9 against 3,4,6, the differences are 2,3,3, Ave is 2.667, Sabun is 0.667, t
                // is 8.0 and df is 2.
                df = dataCount - 1;
            }
            #endregion

            #region type2（等分散）
            else if (type == 2)
            {
                //Tmpに入力するやつ
                double SumVal1 = 0;
                double SumVal2 = 0;

                double Ave1 = 0;
                double Ave2 = 0;

                //それぞれの分散
                double Dev1 = 0;
                double Dev2 = 0;

                for (int i = 0; i < data1.Length; i++)
                {
                    if (data1[i] != null && data1[i] != "" && int.TryParse(data1[i], out _))
                    {
                        int data1_val = System.Convert.ToInt32(data1[i]);
                        SumVal1 = SumVal1 + data1_val;
                    }
                }
                // Floating division, because SumVal1 is a double.
                Ave1 = SumVal1 / count1;

                for (int i = 0; i < data2.Length; i++)
                {
                    if (data2[i] != null && data2[i] != "" && int.TryParse(data2[i], out _))
                    {
                        int data2_val = System.Convert.ToInt32(data2[i]);
                        SumVal2 = SumVal2 + data2_val;
                    }
                }
                Ave2 = SumVal2 / count2;

                for (int i = 0; i < data1.Length; i++)
                {
                    if (data1[i] != null && data1[i] != "" && int.TryParse(data1[i], out _))
                    {
                        int data1_val = System.Convert.ToInt32(data1[i]);
                        Dev1 = Dev1 + (data1_val-Ave1)*(data1_val - Ave1);
                    }
                }

                for (int i = 0; i < data2.Length; i++)
                {
                    if (data2[i] != null && data2[i] != "" && int.TryParse(data2[i], out _))
                    {
                        int data2_val = System.Convert.ToInt32(data2[i]);
                        Dev2 = Dev2 + (data2_val - Ave2) * (data2_val - Ave2);
                    }
                }

                // Each (count - 1) factor cancels its divisor, so this is the pooled sum of
                // squares Dev1 + Dev2.
                double TmpVal = (count1-1)*(Dev1 / (count1-1))+(count2-1)*(Dev2/(count2-1));

                df = count1 + count2-2;

                // This is the pooled standard error. For {1,2,3} and {4,5,6}: Dev1 = Dev2 = 2,
                // TmpVal = 4, df = 4, and Tmpsqrt = sqrt(1 * (2/3)) = 0.8165.
                double Tmpsqrt = (Math.Sqrt((TmpVal / df) * ((1.0 / count1) + (1.0 / count2))));
                // Continuing the example, t = |2 - 5| / 0.8165 = 3.674.
                tVal = Math.Abs(Ave1 - Ave2) / Tmpsqrt;

            }
            #endregion

            return GetTDist(tVal, df);
        }


        /// <summary>
        /// Sums a closed-form series for the t distribution's tail, expecting a whole-number df.
        /// The even and odd branches share th = 1 / (1 + t*t) and build each term from the previous
        /// one.
        /// </summary>
        private static double GetTDist(double t0, double df)
        {
            //返す値
            double Result  = 0;

            //計算に使う式
            double S;
            double SIGMA  = 0.6366197723675814;

            // With t = |t0| / sqrt(df), th equals df / (df + t0 * t0); the sign of t0 no longer
            // matters.
            double t = Math.Abs(t0) / Math.Sqrt(df);
            double th = 1.0 / (1 + t * t);

            // Even df starts from S = t * sqrt(th). For t0 = 8 and df = 2, t = 5.657 and th =
            // 1/33, so S = 0.9847 and Result = 0.0153. The loop body does not run because i = 2
            // exceeds df - 2 = 0.
            if (df % 2 == 0)
            {
                S = t * Math.Sqrt(th);
                Result = 1 - S;
                for (int i = 2; i <= df - 2; i = i + 2)
                {
                    S = S * (th * (i - 1) / i);
                    Result = Result - S;
                }
            }
            else
            {
                // Odd df starts from an arctangent term. Atan2(t, 1) equals atan(t), and the
                // series terms are added only for df of 3 or more.
                Result = 1 - SIGMA * Math.Atan2(t, 1);
                if (df >= 3)
                {
                    S = SIGMA * t * th;
                    Result = Result - S;
                    for (int i = 3; i <= df - 2; i = i + 2)
                    {
                        S = S * (th * (i - 1) / i);
                        Result = Result - S;
                    }
                }
            }
            //計算誤差はかなり小さいのでとりあえず0で違和感ない
            if ((Result < 0) && (Math.Abs(Result) < 0.0000000001))
            {
                // Rounding can push a tiny probability just below zero; values within 1e-10 of
                // zero are reported as 0.
                return 0;
            }
            else
            {
                return Result;
            }

        }
        #endregion
    }
}
