using System;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace calc {
    public class calc 
    {
        int Qaxis_voltage_detection_rating;
        int PN_V;
        double Arms;
        int Carrier;
        int InVoltage;
        object DataPtr;

        private const short FFT_DATA_NOMAX = 4096;
        private const double FFT_TIME_UNIT = 8.33E-05;
        private const short GLB_WAVEPoints = 1024;

        RcvDat RD;
        double[] RD_Original_IBuf = new double[4097];
        double[] RD_Original_OBuf = new double[4097];
        object Void;
        FFTInDat fd_IN;
        FFTOutDat fd_OUT;

        FFTData m_fdLoad;

        bool tgtFreq_Flag;

        [DllImport("fft.dll", EntryPoint = "UTY_StoB", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern short UTY_StoB(short S, ref byte a, ref byte B);
        [DllImport("fft.dll", EntryPoint = "UTY_BtoS", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern short UTY_BtoS(byte a, byte B);
        [DllImport("fft.dll", EntryPoint = "UTY_BtoL", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern int UTY_BtoL(byte a, byte B, byte c, byte D);
        [DllImport("fft.dll", EntryPoint = "FFT_Ping", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern short FFT_Ping(short i);
        [DllImport("fft.dll", EntryPoint = "UTY_LtoB", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern short UTY_LtoB(int L, ref byte a, ref byte B, ref byte c, ref byte D);
        [DllImport("fft.dll", EntryPoint = "FFT_Version", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern int FFT_Version([MarshalAs(UnmanagedType.VBByRefStr)] ref string V, [MarshalAs(UnmanagedType.VBByRefStr)] ref string R);
        [DllImport("fft.dll", EntryPoint = "FFT_BunRi", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern int FFT_BunRi(ref double inputbuf, ref double outputbuf, ref short RcvDat, double input_AMP, double input_OFS, int N);
        [DllImport("fft.dll", EntryPoint = "FFT_EnZan", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern int FFT_EnZan(ref double x, ref double Y, ref double Src, int N);
        [DllImport("fft.dll", EntryPoint = "FFT_ShinPuku", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern int FFT_ShinPuku(ref double P, ref double IX, ref double IY, ref double OX, ref double OY, int W, int N);
        [DllImport("fft.dll", EntryPoint = "FFT_ISou", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern int FFT_ISou(ref double PH, ref double IX, ref double IY, ref double OX, ref double OY, int W, int N);
        [DllImport("fft.dll", EntryPoint = "FFT_SyuHaSu", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern int FFT_SyuHaSu(ref double F, double mag1, double mag2, int N);

        public calc() 
        {
            Qaxis_voltage_detection_rating = 0;
            PN_V = 0;
            Arms = 0;
            Carrier = 0;
            InVoltage = 0;
        }

        // !FFTデータから各ゲインを求める
        public void gain_calc(short[] fftAdr, int amp, int pn_v, int inte_arms, int carrier, int involtage, ref int prop_gain, ref int inte_gain)
        {
            if (amp < 0 | amp > 32767)
            {
                prop_gain = 0;
                inte_gain = 0;
                return;
            } // !加振指令ピーク値(受信データ)が範囲外

            if (pn_v < 2 | pn_v > 32767)
            {
                prop_gain = 0;
                inte_gain = 0;
                return;
            } // !PN-V(受信データ)が範囲外

            if (inte_arms < 0 | inte_arms > 32767)
            {
                prop_gain = 0;
                inte_gain = 0;
                return;
            } // !積分+誤差和/pn-v(受信データ)が範囲外

            if (!(involtage == 1) & !(involtage == 2) & !(involtage == 4) & !(involtage == 8))
            {
                prop_gain = 0;
                inte_gain = 0;
                return;
            } // !入力電圧(受信データ)が範囲以外

            if (!(carrier == 0) & !(carrier == 1))
            {
                prop_gain = 0;
                inte_gain = 0;
                return;
            } // !キャリア(受信データ)が範囲以外
            
            double passInteArms = inte_arms / 10.0;

            m_fdLoad = new FFTData(FFT_TIME_UNIT, FFT_DATA_NOMAX);
            m_fdLoad.SetTp(4);

            fd_IN.Initialize();
            fd_OUT.Initialize();

            RD.Initialize();
            
            Void = FFT_BunRi(ref RD.IBuf[0], ref RD.OBuf[0], ref fftAdr[0], 30.0, amp, FFT_DATA_NOMAX);

            for (int i = 0; i <= FFT_DATA_NOMAX - 1; i++)
            {
                RD_Original_IBuf[i] = RD.IBuf[i];
                RD_Original_OBuf[i] = RD.OBuf[i];
                RD.IBuf[i] = RD.IBuf[i] * pn_v / 1666.0;
                RD.OBuf[i] = RD.OBuf[i] * passInteArms * Math.Sqrt(2.0) / 2000.0;
            } // !受信データのスケーリング(IBUF-[mrad],OBUF-[mrms])

            Void = FFT_EnZan(ref fd_IN.IXBuf[0], ref fd_IN.IYBuf[0], ref RD.IBuf[0], FFT_DATA_NOMAX);
            Void = FFT_EnZan(ref fd_OUT.OXBuf[0], ref fd_OUT.OYBuf[0], ref RD.OBuf[0], FFT_DATA_NOMAX);

            short idx;
            idx = 5;

            Void = FFT_ShinPuku(ref m_fdLoad.data[0, 0], ref fd_IN.IXBuf[0], ref fd_IN.IYBuf[0], ref fd_OUT.OXBuf[0], ref fd_OUT.OYBuf[0], 1, FFT_DATA_NOMAX);
            Void = FFT_ISou(ref m_fdLoad.data[1, 0], ref fd_IN.IXBuf[0], ref fd_IN.IYBuf[0], ref fd_OUT.OXBuf[0], ref fd_OUT.OYBuf[0], 1, FFT_DATA_NOMAX);

            double min = 0.0;
            double max = 0.0;
            double total = 0.0;
            double total2 = 0.0;
            FFTData m_fdLoad2 = new FFTData(FFT_TIME_UNIT, FFT_DATA_NOMAX + idx * 2);
            int i0;
            for (i0 = 0; i0 <= FFT_DATA_NOMAX - 1; i0++)
            {
                m_fdLoad2.data[0, idx + i0] = m_fdLoad.data[0, i0];
                m_fdLoad2.data[1, idx + i0] = m_fdLoad.data[1, i0];
            } // !コピー

            int i1;

            for (i1 = 0; i1 <= idx - 1; i1++)
            {
                m_fdLoad2.data[0, i1] = m_fdLoad.data[0, 0];
                m_fdLoad2.data[1, i1] = m_fdLoad.data[1, 0];
                m_fdLoad2.data[0, FFT_DATA_NOMAX - 1 + idx * 2 - i1] = m_fdLoad.data[0, FFT_DATA_NOMAX - 1];
                m_fdLoad2.data[1, FFT_DATA_NOMAX - 1 + idx * 2 - i1] = m_fdLoad.data[1, FFT_DATA_NOMAX - 1];
            } // !先頭の両端のデータの設定

            int i2;
            int i3;
            double max2;
            double max3;

            for (i2 = idx; i2 <= FFT_DATA_NOMAX - 1 + idx; i2++)
            {
                max2 = m_fdLoad2.data[0, i2];
                max3 = m_fdLoad2.data[0, i2];
                min = m_fdLoad2.data[1, i2];
                max = m_fdLoad2.data[1, i2];

                for (i3 = i2 - idx; i3 <= i2 + idx; i3++)
                {
                    if (max2 < m_fdLoad2.data[0, i3])
                        max2 = m_fdLoad2.data[0, i3];
                    if (max3 > m_fdLoad2.data[0, i3])
                        max3 = m_fdLoad2.data[0, i3];
                    if (min < m_fdLoad2.data[1, i3])
                        min = m_fdLoad2.data[1, i3];
                    if (max > m_fdLoad2.data[1, i3])
                        max = m_fdLoad2.data[1, i3];
                    total += m_fdLoad2.data[0, i3];
                    total2 += m_fdLoad2.data[1, i3];
                } // !データの最大値と最小値を求める

                m_fdLoad.data[0, i2 - idx] = (total - max2 - max3) / (idx * 2 + 1 - 2); // !余剰な記録時間のデータを移動平均し最大値と最小値を省く
                m_fdLoad.data[1, i2 - idx] = (total2 - min - max) / (idx * 2 + 1 - 2);

                total = 0.0;
                total2 = 0.0;
            } // !データを整理する

            // !位相データの遅れを予見補正(デジタル制御であるモータは、モデルベースのフィードフォワードにて補正)
            int i4;
            for (i4 = 0; i4 <= FFT_DATA_NOMAX - 1; i4++)
                m_fdLoad.data[1, i4] = m_fdLoad.data[1, i4] + m_fdLoad.GetFreq(i4) * 360.0 / 12004.801920768306;

            // !ゲイン計算
            this.FFTMeasure(pn_v, passInteArms, carrier, involtage, ref prop_gain, ref inte_gain);
        }

        // !"データ解析からフィルタシュレーションの伝達関数を作成に必要なパラメータをチェック"
        private void FFTMeasure(int pn_v, double Arms, int carrier, int involtage, ref int prop_gain, ref int inte_gain)
        {
            double tgtFreq = 0.0;
            int tgtIdx = 0;
            double tgtFreqT = 0.0;
            double tgtFreqC = 0.0;
            double Ki = 0.0;

            int i;
            double phase = m_fdLoad.GetData(1, 1);
            double[] ph = new double[m_fdLoad.GetNum()];

            for (i = 1; i <= m_fdLoad.GetNum() - 1; i++)
            {
                ph[i] = m_fdLoad.GetData(1, i);
                if (tgtFreq == 0.0 & (ph[i] <= -45.0))
                {
                    tgtFreq = m_fdLoad.GetFreq(i);
                    tgtIdx = i;
                    tgtFreq_Flag = true;
                } // !-45度を検出

                phase = ph[i];
            } // !位相が最初に-45度を下回った周波数を抽出

            // !実周波数 0 とならないことを保証
            if ((tgtFreq == 0.0) == false)
            {
                double angFreq = 1.0 / (6.283185308 * m_fdLoad.GetFreq(tgtIdx));
                double Kp = 1.0 / Math.Pow(10.0, (m_fdLoad.GetData(0, tgtIdx) + 3.0) / 20.0);
                Ki =Convert.ToDouble(string.Format("{0:f2}",Kp));
                double tp = angFreq * Kp;
                tgtFreqC = Convert.ToDouble(string.Format("{0:f2}",(tp * 1000.0)));
                double gain;
                double iGain;

                if (carrier == 0)
                    tgtFreqT = 8.333E-05f;
                else if (carrier == 1)
                    tgtFreqT = 4.167E-05f;

                if (involtage == 8)
                {
                    // !8レンジ    I[A]^2 = 1.ｋＷ*1000 * 3/2 * 1/24（Vdc) * 2/3
                    iGain = 0.07578999549150467 * tgtFreqC * 100.0 * 100.0 * Arms * 10.0 / 24.0;
                    gain = 808.47900390625 * Ki * 100.0 * 100.0 * Arms * 10.0 * tgtFreqT * 1.7319999933242798 / 24.0;
                }
                else if (involtage == 4)
                {
                    // !4レンジ    I[A]^2 = 1.ｋＷ*1000 * 3/2 * 1/566（Vdc) * 2/3
                    iGain = 0.07578999549150467 * tgtFreqC * 100.0 * 100.0 * Arms * 10.0 / 566.0;
                    gain = 808.47900390625 * Ki * 100.0 * 100.0 * Arms * 10.0 * tgtFreqT * 1.7319999933242798 / 566.0;
                }
                else if (involtage == 2)
                {
                    // !2レンジ    I[A]^2 = 1.ｋＷ*1000 * 3/2 * 1/282（Vdc) * 2/3
                    iGain = 0.07578999549150467 * tgtFreqC * 100.0 * 100.0 * Arms * 10.0 / 282.0;
                    gain = 808.47900390625 * Ki * 100.0 * 100.0 * Arms * 10.0 * tgtFreqT * 1.7319999933242798 / 282.0;
                }
                else if (involtage == 1)
                {
                    // !1レンジ    I[A]^2 = 1.ｋＷ*1000 * 3/2 * 1/141（Vdc) * 2/3
                    iGain = 0.07578999549150467 * tgtFreqC * 100.0 * 100.0 * Arms * 10.0 / 141.0;
                    gain = 808.47900390625 * Ki * 100.0 * 100.0 * Arms * 10.0 * tgtFreqT * 1.7319999933242798 / 141.0;
                }
                else
                {
                    iGain = 0;
                    gain = 0;
                }// !電圧レンジ設定誤り

                // !オーバーフローチェック
                int inteGainBase;
                int propGainBase;
                if (gain > Int32.MaxValue)
                {
                    inteGainBase = Int32.MaxValue;
                }
                else if (iGain < 0)
                {
                    inteGainBase = 0;
                }
                else
                {
                    inteGainBase = (int)Math.Round((double)gain);
                }

                if (iGain > Int32.MaxValue)
                {
                    propGainBase = Int32.MaxValue;
                }
                else if (iGain < 0)
                {
                    propGainBase = 0;
                }
                else
                {
                    propGainBase = (int)Math.Round((double)iGain);
                }

                int mScanFreq = 0; 
                double tMech;
                double mi;　// !電流振幅[A peak]
                double c;
                double freq;

                if (carrier == 0)
                {
                    prop_gain = (int)Math.Round(propGainBase * 0.3);
                    inte_gain = (int)Math.Round(inteGainBase * 0.3);
                    mScanFreq = 30;
                }
                else if (carrier == 1)
                {
                    prop_gain = (int)Math.Round(propGainBase * 0.6);
                    inte_gain = (int)Math.Round(inteGainBase * 0.6);
                    mScanFreq = 60;
                }

                c = Math.Round(pn_v / 1.5);
                tMech = 1000.0 / (2.0 * Math.PI * mScanFreq * 10.0);
                mi = Math.Round((tgtFreqC / 1000.0) / (tMech / 1000.0) * (Arms * Math.Sqrt(2.0)));

                // !高回転域、変化抑制
                if (c < mi)
                {
                    freq = Math.Round(mScanFreq / (mi / c));

                    if (freq < 1)
                        freq = 1;

                    mScanFreq = (int)freq;

                    prop_gain = (int)Math.Round((double)propGainBase * mScanFreq / 100.0); // reduce propgain
                    inte_gain = (int)Math.Round((double)inteGainBase * mScanFreq / 100.0); // reduce integain
                } // !電圧飽和を防ぐため電流制御帯域を大幅に引き上げ電圧目標振幅と電流指令振幅のゲインを下げる

                // !飽和防止
                if (prop_gain > 32767)
                    prop_gain = 32767;
                if (inte_gain > 32767)
                    inte_gain = 32767;

                int cnt;
                int i0;
                cnt = 0;
                for (i0 = 0; i0 <= FFT_DATA_NOMAX - 1; i0++)
                {
                    if (0.0 <= RD_Original_OBuf[i0] & RD_Original_OBuf[i0] < 200.0)
                        cnt += 1;
                    if (-200.0 <= RD_Original_OBuf[i0] & RD_Original_OBuf[i0] <= 0.0)
                        cnt += 1;
                } // !PN仮定より外れた時刻における電流データカウント

                if (cnt > 2048)
                {
                    prop_gain = 0;
                    inte_gain = 0;
                } // !PN仮定から乖離していたらPN仮定の成立を確認するように促す AS -> 仮定から外れると誤検出する
            }

        }

        private struct RcvDat
        {
            public int KisyuCode;
            public short BuI;
            public short Smp;
            public int Amp;
            public int Trq;
            public int Off;
            public int Pnt;
            public double TSrv;
            public double TSmp;
            [VBFixedArray(FFT_DATA_NOMAX + 10)]
            public short[] RBuf;
            [VBFixedArray(FFT_DATA_NOMAX + 10)]
            public double[] IBuf;
            [VBFixedArray(FFT_DATA_NOMAX + 10)]
            public double[] OBuf;
            public bool DataReady;

            public void Initialize() {
                RBuf = new short[FFT_DATA_NOMAX + 10 + 1];
                IBuf = new double[FFT_DATA_NOMAX + 10 + 1];
                OBuf = new double[FFT_DATA_NOMAX + 10 + 1];
            }
        }

        private struct FFTOutDat
        {
            [VBFixedArray(FFT_DATA_NOMAX)]
            public double[] OXBuf;
            [VBFixedArray(FFT_DATA_NOMAX)]
            public double[] OYBuf;

            public void Initialize() {
                OXBuf = new double[FFT_DATA_NOMAX + 1];
                OYBuf = new double[FFT_DATA_NOMAX + 1];
            }
        }

        private struct FFTInDat
        {
            [VBFixedArray(FFT_DATA_NOMAX)]
            public double[] IXBuf;
            [VBFixedArray(FFT_DATA_NOMAX)]
            public double[] IYBuf;
            public void Initialize() {
                IXBuf = new double[FFT_DATA_NOMAX + 1];
                IYBuf = new double[FFT_DATA_NOMAX + 1];
            }
        }
    }

    public class FFTData
    {
        private double timeUnit;
        private int number;
        private int type;
        public double[,] data;

        public FFTData(double tu, int num) {
            int i;
            this.timeUnit = tu;
            this.number = num;
            this.type = 0;
            if (this.number > 0)
                data = new double[2, num - 1 + 1];

            for (i = 0; i <= num - 1; i++)
            {
                data[0, i] = 0.0;
                data[1, i] = 0.0;
            }
        }

        // ! 取得後の状態を一時的に格納する場所が無く、
        // ! SetDataをしていない、格納が出来ていないので未使用箇所となっている
        private void SetData(int ch, int i, double d) {
            if (ch >= 0 & ch <= 1 && i >= 0 & i <= number - 1)
                data[ch, i] = d;
        }

        public double GetData(int ch, int i) {
            if (ch >= 0 & ch <= 1 && i >= 0 & i <= number - 1)
                return data[ch, i];
            return 0;
        }

        public double GetFreq(int i) {
            if (i >= 0 & i <= number - 1)
                return i / this.timeUnit / this.number;
            return 0;
        }

        public int GetNum() {
            return this.number;
        }

        public double GetTu() {
            return this.timeUnit;
        }

        public void SetTp(int tp) {
            this.type = tp;
        }

        public int GetTp() {
            return 1;
        }
    }
}
