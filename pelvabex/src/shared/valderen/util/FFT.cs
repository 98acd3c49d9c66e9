/*
 * Computes an in-place complex fast Fourier transform on interleaved data, with real parts at even
 * indices and imaginary parts at odd ones, so a frame of fftFrameSize points fills fftFrameSize *
 * 2 doubles. The constructor builds the twiddle table and a bit-reversal index map once. transform
 * then reorders the data with bitreversal and runs calc, which walks the stages in radix-4 passes
 * (calcF4F or calcF4I) and ends with either one last radix-4 pass (calcF4FE or calcF4IE) or one
 * radix-2 pass (calcF2E). The sign passed to the constructor sets the direction of both the table
 * and the butterflies, and no 1/N scaling is applied. fftFrameSize is expected to be a power of
 * two, because the stage count is its truncated base-2 logarithm.
 */
using System;

using java.lang;

namespace shared.valderen.util
{
    public class FFT : ObjectJava
    {
        /// <summary>
        /// Twiddle table from computeTwiddleFactors: the first half holds the rotation factors for
        /// each stage, and the second half holds their triple-angle products for the radix-4
        /// butterflies.
        /// </summary>
        public double[] w;
        public int fftFrameSize;
        /// <summary>
        /// Direction: calc treats -1 as forward (calcF4F) and any other value as inverse (calcF4I);
        /// the same value also sets the sign of the sines stored in w.
        /// </summary>
        public int sign;
        /// <summary>
        /// Indexed by interleaved position 2n, it holds 2 * rev(n), where rev reverses the
        /// log2(fftFrameSize) bits of n; only even entries are filled, and entry 0 stays 0.
        /// </summary>
        public int[] bitm_array;
        /// <summary>
        /// Length in doubles of one interleaved frame.
        /// </summary>
        public int fftFrameSize2;
        public FFT(int fftFrameSize, int sign)
        {
            w = computeTwiddleFactors(fftFrameSize, sign);
            this.fftFrameSize = fftFrameSize;
            this.sign = sign;
            this.fftFrameSize2 = fftFrameSize << 1;
            bitm_array = new int[fftFrameSize2];
            // Builds the reversed index directly in interleaved form. Each bit k of i, starting at
            // 2 because bit 0 picks real or imaginary, is shifted in from the other end, and the
            // final shift leaves the result doubled. For fftFrameSize 4, i = 2 (point 1) gives j =
            // 4 (point 2), and i = 6 (point 3) gives 6.
            for (int i = 2; i < fftFrameSize2; i += 2)
            {
                int j = 0;
                for (int k = 2; k < fftFrameSize2; k <<= 1)
                {
                    if ((i & k) != 0)
                    {

                        j++;
                    }
                    j <<= 1;
                }
                bitm_array[i] = j;
            }
        }

        /// <summary>
        /// Bit reversal must come first because calc's butterflies are decimation-in-time and
        /// expect bit-reversed input. data must hold at least fftFrameSize * 2 values and is
        /// overwritten with the result.
        /// </summary>
        public virtual void transform(double[] data)
        {
            bitreversal(data);
            calc(fftFrameSize, data, sign, w);
        }

        /// <summary>
        /// Returns (fftFrameSize - 1) * 4 doubles in two halves, read by the calc kernels through
        /// running offsets.
        /// </summary>
        public static double[] computeTwiddleFactors(int fftFrameSize, int sign)
        {
            // The stage count, e.g. 3 for fftFrameSize 8.
            int i = (int)(MathJava.log(fftFrameSize) / MathJava.log(2d));
            double[] w = new double[(fftFrameSize - 1) * 4];
            int k = 0;
            int idx = 0;
            int l = 2;
            // First half: for each stage with half-span m = 1, 2, 4, ... up to fftFrameSize / 2,
            // stores the m factors cos(pi*t/m) + sign*i*sin(pi*t/m) for t = 0..m-1, stage after
            // stage. The half then holds fftFrameSize - 1 complex values; for fftFrameSize 4 that
            // is (1,0), then (1,0), about (0,sign).
            for (; idx < i; idx++)
            {
                int i1 = l;
                l <<= 1;
                double d = 1.0;
                double d2 = 0.0;
                double d4 = Math.PI / (i1 >> 1);
                double d6 = MathJava.cos(d4);
                double d8 = sign * MathJava.sin(d4);
                for (int j1 = 0; j1 < i1; j1 += 2)
                {
                    w[k++] = d;
                    w[k++] = d2;

                    // Each next factor comes from rotating the current one by the stage angle d4
                    // with a complex multiply, instead of a fresh cos/sin call per entry.
                    double d9 = d;
                    d = d9 * d6 - d2 * d8;
                    d2 = d9 * d8 + d2 * d6;
                }
            }

            // Second half, starting at w.Length / 2: for every stage except the last, multiplies
            // each of its factors by the matching factor of the next stage, which begins i3
            // doubles later. Angles 2*theta and theta give the triple-angle factor for theta.
            // Offsets mirror the first half, so the triple factors of a stage starting at s sit at
            // s + w.Length / 2.
            k = 0;
            int j = w.Length >> 1;
            int idx2 = 0;
            int l2 = 2;
            for (; idx2 < i - 1; idx2++)
            {
                int i3 = l2;
                l2 *= 2;
                int j3 = k + i3;
                for (int k3 = 0; k3 < i3; k3 += 2)
                {
                    double d1 = w[k++];
                    double d3 = w[k++];
                    double d5 = w[j3++];
                    double d7 = w[j3++];

                    w[j++] = d1 * d5 - d3 * d7;
                    w[j++] = d1 * d7 + d3 * d5;
                }
            }
            return w;
        }
        /// <summary>
        /// Runs the butterfly stages over data already in bit-reversed order, starting at a
        /// half-span of 2 doubles and twiddle offset 0; frames of fewer than 2 points return
        /// unchanged.
        /// </summary>
        public static void calc(int fftFrameSize, double[] data, int sign, double[] w)
        {
            int i = fftFrameSize << 1;
            int j = 2;
            if (j >= i)
            {
                return;
            }
            
            int k = j - 2;
            // Only -1 picks the forward kernels. The two families differ only in the direction of
            // the quarter-turn rotation inside each radix-4 butterfly.
            if (sign == -1)
            {
                calcF4F(fftFrameSize, data, k, j, w);
                return;
            }
            calcF4I(fftFrameSize, data, k, j, w);
        }

        /// <summary>
        /// Single radix-2 stage over the whole array: nstep is half the array in doubles, and i is
        /// that stage's offset in w. Each point l in the lower half pairs with l + nstep, the
        /// partner is multiplied by the twiddle, and the pair becomes sum and difference. calcF4F
        /// and calcF4I end here when the stage count is odd, e.g. fftFrameSize 8: one radix-4 pass,
        /// then this stage.
        /// </summary>
        public static void calcF2E(int fftFrameSize, double[] data, int i, int nstep, double[] w)
        {
            int k = nstep;
            for (int l = 0; l < k; l += 2)
            {
                double d = w[i++];
                double d2 = w[i++];
                int i1 = l + k;
                double d4 = data[i1];
                double d6 = data[i1 + 1];
                double d8 = data[l];
                double d10 = data[l + 1];
                double d12 = d4 * d - d6 * d2;
                double d14 = d4 * d2 + d6 * d;

                data[i1] = d8 - d12;
                data[i1 + 1] = d10 - d14;
                data[l] = d8 + d12;
                data[l + 1] = d10 + d14;
            }

        }

        /// <summary>
        /// Forward radix-4 driver. Each loop pass merges two radix-2 stages; nstep is the current
        /// half-span in doubles and i the current stage's offset in the first half of w. It hands
        /// off to calcF4FE when one radix-4 pass remains (nstep * 4 equals the array length) and to
        /// calcF2E when one radix-2 stage remains. For fftFrameSize 16 (l = 32), nstep 2 runs one
        /// pass here and becomes 8, then 8 * 4 = 32 sends the last two stages to calcF4FE.
        /// </summary>
        public static void calcF4F(int fftFrameSize, double[] data, int i, int nstep, double[] w)
        {
            int l = fftFrameSize << 1;
            // Start of the triple-angle half of w.
            int j1 = w.Length >> 1;
            while (nstep < l)
            {
                if ((nstep << 2) == l)
                {
                    calcF4FE(fftFrameSize, data, i, nstep, w);
                    return;
                }
                int i2 = nstep;
                int k2 = nstep << 1;
                if (k2 == l)
                {
                    calcF2E(fftFrameSize, data, i, nstep, w);
                    return;
                }
                // After this shift nstep is the block size of the merged pass; the four points of
                // one butterfly sit at p, p + i2, p + 2*i2 and p + 3*i2 inside a block.
                nstep <<= 2;
                // l2 points at the next stage's factors, since the current stage takes i2 doubles,
                // and i3 at the triple-angle factors. All three skip entry 0, whose factor is 1
                // and is handled by the multiply-free loop below.
                int l2 = i + i2;
                int i3 = i + j1;
                i += 2;
                l2 += 2;
                i3 += 2;
                // Butterflies at offset 0 of each block, where every twiddle is 1: two
                // sum/difference pairs, then a combine in which the upper pair's difference is
                // rotated a quarter turn.
                for (int j3 = 0; j3 < l; j3 += nstep)
                {
                    int k3 = j3 + i2;
                    double d = data[k3];
                    double d2 = data[k3 + 1];
                    double d4 = data[j3];
                    double d6 = data[j3 + 1];
                    // j3 and k3 move to the upper pair and are moved back before the stores below,
                    // so the loop step stays on block starts.
                    j3 += k2;
                    k3 += k2;
                    double d8 = data[k3];
                    double d10 = data[k3 + 1];
                    double d12 = data[j3];
                    double d14 = data[j3 + 1];
                    double d16 = d;
                    double d18 = d2;
                    d = d4 - d16;
                    d2 = d6 - d18;
                    d4 += d16;
                    d6 += d18;

                    double d20 = d12;
                    double d24 = d14;
                    double d22 = d8;
                    double d26 = d10;
                    d16 = d22 - d20;
                    d18 = d26 - d24;
                    d8 = d + d18;
                    d10 = d2 - d16;
                    d -= d18;
                    d2 += d16;
                    d16 = d20 + d22;
                    d18 = d24 + d26;
                    d12 = d4 - d16;
                    d14 = d6 - d18;
                    d4 += d16;
                    d6 += d18;
                    data[k3] = d8;
                    data[k3 + 1] = d10;
                    data[j3] = d12;
                    data[j3 + 1] = d14;
                    j3 -= k2;
                    k3 -= k2;
                    data[k3] = d;
                    data[k3 + 1] = d2;
                    data[j3] = d4;
                    data[j3 + 1] = d6;
                }

                // Every other offset l3 uses one twiddle triple across all blocks: the point at
                // +i2 takes the current stage factor, +2*i2 the next stage factor, and +3*i2 the
                // triple-angle factor.
                for (int l3 = 2; l3 < i2; l3 += 2)
                {
                    double d1 = w[i++];
                    double d3 = w[i++];
                    double d5 = w[l2++];
                    double d7 = w[l2++];
                    double d9 = w[i3++];
                    double d11 = w[i3++];
                    for (int i4 = l3; i4 < l; i4 += nstep)
                    {
                        int j4 = i4 + i2;
                        double d13 = data[j4];
                        double d15 = data[j4 + 1];
                        double d17 = data[i4];
                        double d19 = data[i4 + 1];
                        i4 += k2;
                        j4 += k2;
                        double d21 = data[j4];
                        double d25 = data[j4 + 1];
                        double d27 = data[i4];
                        double d29 = data[i4 + 1];
                        double d33 = d13 * d1 - d15 * d3;
                        double d35 = d13 * d3 + d15 * d1;
                        d13 = d17 - d33;
                        d15 = d19 - d35;
                        d17 += d33;
                        d19 += d35;
                        double d37 = d27 * d5 - d29 * d7;
                        double d39 = d27 * d7 + d29 * d5;
                        double d41 = d21 * d9 - d25 * d11;
                        double d43 = d21 * d11 + d25 * d9;
                        // Here the difference is the +3*i2 term minus the +2*i2 term; calcF4I
                        // takes it the other way round, which reverses the rotation.
                        d33 = d41 - d37;
                        d35 = d43 - d39;
                        d21 = d13 + d35;
                        d25 = d15 - d33;
                        d13 -= d35;
                        d15 += d33;
                        d33 = d37 + d41;
                        d35 = d39 + d43;
                        d27 = d17 - d33;
                        d29 = d19 - d35;
                        d17 += d33;
                        d19 += d35;
                        data[j4] = d21;
                        data[j4 + 1] = d25;
                        data[i4] = d27;
                        data[i4 + 1] = d29;
                        i4 -= k2;
                        j4 -= k2;
                        data[j4] = d13;
                        data[j4 + 1] = d15;
                        data[i4] = d17;
                        data[i4 + 1] = d19;
                    }
                }
                // The loop above has already moved i by i2 through the current stage; adding 2 *
                // i2 also skips the next stage, which is 2 * i2 doubles long and was consumed by
                // this pass.
                i += i2 << 1;
            }

            calcF2E(fftFrameSize, data, i, nstep, w);
        }

        /// <summary>
        /// Inverse counterpart of calcF4F with identical indexing and hand-offs, except that the
        /// difference between the +2*i2 and +3*i2 terms is reversed in both loops and the last
        /// radix-4 pass goes to calcF4IE.
        /// </summary>
        public static void calcF4I(int fftFrameSize, double[] data, int i, int nstep, double[] w)
        {
            int l = fftFrameSize << 1;
            int j1 = w.Length >> 1;
            while (nstep < l)
            {
                if ((nstep << 2) == l)
                {
                    calcF4IE(fftFrameSize, data, i, nstep, w);
                    return;
                }
                int i2 = nstep;
                int k2 = nstep << 1;
                if (k2 == l)
                {
                    calcF2E(fftFrameSize, data, i, nstep, w);
                    return;
                }
                nstep <<= 2;
                int l2 = i + i2;
                int i3 = i + j1;
                i += 2;
                l2 += 2;
                i3 += 2;
                for (int j3 = 0; j3 < l; j3 += nstep)
                {
                    int k3 = j3 + i2;
                    double d = data[k3];
                    double d2 = data[k3 + 1];
                    double d4 = data[j3];
                    double d6 = data[j3 + 1];
                    j3 += k2;
                    k3 += k2;
                    double d8 = data[k3];
                    double d10 = data[k3 + 1];
                    double d12 = data[j3];
                    double d14 = data[j3 + 1];
                    double d16 = d;
                    double d18 = d2;
                    d = d4 - d16;
                    d2 = d6 - d18;
                    d4 += d16;
                    d6 += d18;

                    double d22 = d12;
                    double d20 = d14;
                    double d24 = d8;
                    double d26 = d10;
                    // The +2*i2 point minus the +3*i2 point, where calcF4F subtracts the other
                    // way.
                    d16 = d22 - d24;
                    d18 = d20 - d26;
                    d8 = d + d18;
                    d10 = d2 - d16;
                    d -= d18;
                    d2 += d16;
                    d16 = d22 + d24;
                    d18 = d20 + d26;
                    d12 = d4 - d16;
                    d14 = d6 - d18;
                    d4 += d16;
                    d6 += d18;
                    data[k3] = d8;
                    data[k3 + 1] = d10;
                    data[j3] = d12;
                    data[j3 + 1] = d14;
                    j3 -= k2;
                    k3 -= k2;
                    data[k3] = d;
                    data[k3 + 1] = d2;
                    data[j3] = d4;
                    data[j3 + 1] = d6;
                }

                for (int l3 = 2; l3 < i2; l3 += 2)
                {
                    double d1 = w[i++];
                    double d3 = w[i++];
                    double d5 = w[l2++];
                    double d7 = w[l2++];
                    double d9 = w[i3++];
                    double d11 = w[i3++];
                    for (int i4 = l3; i4 < l; i4 += nstep)
                    {
                        int j4 = i4 + i2;
                        double d13 = data[j4];
                        double d15 = data[j4 + 1];
                        double d17 = data[i4];
                        double d19 = data[i4 + 1];
                        i4 += k2;
                        j4 += k2;
                        double d23 = data[j4];
                        double d25 = data[j4 + 1];
                        double d27 = data[i4];
                        double d29 = data[i4 + 1];
                        double d31 = d13 * d1 - d15 * d3;
                        double d35 = d13 * d3 + d15 * d1;
                        d13 = d17 - d31;
                        d15 = d19 - d35;
                        d17 += d31;
                        d19 += d35;
                        double d33 = d27 * d5 - d29 * d7;
                        double d39 = d27 * d7 + d29 * d5;
                        double d37 = d23 * d9 - d25 * d11;
                        double d41 = d23 * d11 + d25 * d9;
                        d31 = d33 - d37;
                        d35 = d39 - d41;
                        d23 = d13 + d35;
                        d25 = d15 - d31;
                        d13 -= d35;
                        d15 += d31;
                        d31 = d33 + d37;
                        d35 = d39 + d41;
                        d27 = d17 - d31;
                        d29 = d19 - d35;
                        d17 += d31;
                        d19 += d35;
                        data[j4] = d23;
                        data[j4 + 1] = d25;
                        data[i4] = d27;
                        data[i4 + 1] = d29;
                        i4 -= k2;
                        j4 -= k2;
                        data[j4] = d13;
                        data[j4 + 1] = d15;
                        data[i4] = d17;
                        data[i4 + 1] = d19;
                    }
                }
                i += i2 << 1;
            }
            calcF2E(fftFrameSize, data, i, nstep, w);
        }

        /// <summary>
        /// Last forward radix-4 pass. When called from calcF4F, nstep * 4 equals the array length,
        /// so after the shift nstep covers the whole array: the inner loop runs over one block and
        /// the while loop makes a single pass. Offset 0 goes through the general twiddled butterfly
        /// with factor 1 instead of a separate multiply-free loop.
        /// </summary>
        public static void calcF4FE(int fftFrameSize, double[] data, int i, int nstep, double[] w)
        {
            int l = fftFrameSize << 1;
            int j1 = w.Length >> 1;
            while (nstep < l)
            {
                int i2 = nstep;
                int j2 = nstep << 1;
                if (j2 == l)
                {
                    calcF2E(fftFrameSize, data, i, nstep, w);
                    return;
                }
                nstep <<= 2;
                int l1 = i + i2;
                int k1 = i + j1;
                // l2 and i3 are moved to the upper pair and back inside the body, so the loop
                // counter advances by only 2 per point.
                for (int l2 = 0; l2 < i2; l2 += 2)
                {
                    double d6 = w[i++];
                    double d = w[i++];
                    double d8 = w[l1++];
                    double d2 = w[l1++];
                    double d10 = w[k1++];
                    double d4 = w[k1++];
                    int i3 = l2 + i2;
                    double d12 = data[i3];
                    double d14 = data[i3 + 1];
                    double d16 = data[l2];
                    double d18 = data[l2 + 1];
                    l2 += j2;
                    i3 += j2;
                    double d20 = data[i3];
                    double d22 = data[i3 + 1];
                    double d24 = data[l2];
                    double d26 = data[l2 + 1];
                    double d28 = d12 * d6 - d14 * d;
                    double d30 = d12 * d + d14 * d6;
                    d12 = d16 - d28;
                    d14 = d18 - d30;
                    d16 += d28;
                    d18 += d30;
                    double d32 = d24 * d8 - d26 * d2;
                    double d34 = d24 * d2 + d26 * d8;
                    double d36 = d20 * d10 - d22 * d4;
                    double d38 = d20 * d4 + d22 * d10;
                    // The +3*i2 term minus the +2*i2 term, as in calcF4F; calcF4IE reverses it.
                    d28 = d36 - d32;
                    d30 = d38 - d34;
                    d20 = d12 + d30;
                    d22 = d14 - d28;
                    d12 -= d30;
                    d14 += d28;
                    d28 = d32 + d36;
                    d30 = d34 + d38;
                    d24 = d16 - d28;
                    d26 = d18 - d30;
                    d16 += d28;
                    d18 += d30;
                    data[i3] = d20;
                    data[i3 + 1] = d22;
                    data[l2] = d24;
                    data[l2 + 1] = d26;
                    l2 -= j2;
                    i3 -= j2;
                    data[i3] = d12;
                    data[i3 + 1] = d14;
                    data[l2] = d16;
                    data[l2 + 1] = d18;
                }

                i += i2 << 1;
            }

        }

        /// <summary>
        /// Inverse counterpart of calcF4FE, identical except that the twiddled difference of the
        /// two upper points is taken the other way round.
        /// </summary>
        public static void calcF4IE(int fftFrameSize, double[] data, int i, int nstep, double[] w)
        {
            int l = fftFrameSize << 1;
            int j1 = w.Length >> 1;
            while (nstep < l)
            {
                int i2 = nstep;
                int j2 = nstep << 1;
                if (j2 == l)
                {
                    calcF2E(fftFrameSize, data, i, nstep, w);
                    return;
                }
                nstep <<= 2;
                int l1 = i + i2;
                int k1 = i + j1;
                for (int l2 = 0; l2 < i2; l2 += 2)
                {
                    double d6 = w[i++];
                    double d = w[i++];
                    double d8 = w[l1++];
                    double d2 = w[l1++];
                    double d10 = w[k1++];
                    double d4 = w[k1++];
                    int i3 = l2 + i2;
                    double d12 = data[i3];
                    double d14 = data[i3 + 1];
                    double d16 = data[l2];
                    double d18 = data[l2 + 1];
                    l2 += j2;
                    i3 += j2;
                    double d20 = data[i3];
                    double d22 = data[i3 + 1];
                    double d24 = data[l2];
                    double d26 = data[l2 + 1];
                    double d28 = d12 * d6 - d14 * d;
                    double d30 = d12 * d + d14 * d6;
                    d12 = d16 - d28;
                    d14 = d18 - d30;
                    d16 += d28;
                    d18 += d30;
                    double d32 = d24 * d8 - d26 * d2;
                    double d34 = d24 * d2 + d26 * d8;
                    double d36 = d20 * d10 - d22 * d4;
                    double d38 = d20 * d4 + d22 * d10;
                    d28 = d32 - d36;
                    d30 = d34 - d38;
                    d20 = d12 + d30;
                    d22 = d14 - d28;
                    d12 -= d30;
                    d14 += d28;
                    d28 = d32 + d36;
                    d30 = d34 + d38;
                    d24 = d16 - d28;
                    d26 = d18 - d30;
                    d16 += d28;
                    d18 += d30;
                    data[i3] = d20;
                    data[i3 + 1] = d22;
                    data[l2] = d24;
                    data[l2 + 1] = d26;
                    l2 -= j2;
                    i3 -= j2;
                    data[i3] = d12;
                    data[i3 + 1] = d14;
                    data[l2] = d16;
                    data[l2 + 1] = d18;
                }

                i += i2 << 1;
            }
        }
        /// <summary>
        /// Puts the complex points into bit-reversed order using bitm_array. It visits only even
        /// points in the first half and gets the other swaps from symmetry. Frames under 4 points
        /// return unchanged; with 1 or 2 points the order is already reversed.
        /// </summary>
        public virtual void bitreversal(double[] data)
        {
            if (fftFrameSize < 4)
            {
                return;
            }
            // Interleaved index of the last point, used to mirror point n to fftFrameSize - 1 - n,
            // whose reversal is likewise the mirror of rev(n).
            int i = fftFrameSize2 - 2;
            for (int j = 0; j < fftFrameSize; j += 4)
            {
                int k = bitm_array[j];
                int l, i1;
                double d, d2;
                // Swapping only when j < k exchanges each pair once; the mirrored pair follows the
                // same condition.
                if (j < k)
                {
                    int i2 = j, k3 = k;
                    double d4 = data[k3];
                    data[k3] = data[i2];
                    data[i2] = d4;
                    i2++;
                    k3++;
                    double d6 = data[k3];
                    data[k3] = data[i2];
                    data[i2] = d6;
                    i2 = i - j;
                    k3 = i - k;
                    double d8 = data[i2];
                    data[i2] = data[k3];
                    data[k3] = d8;
                    i2++;
                    k3++;
                    double d10 = data[i2];
                    data[i2] = data[k3];
                    data[k3] = d10;
                }
                // For an even point n in the first half, n + 1 reverses to rev(n) + fftFrameSize /
                // 2 in the second half, so this pair always differs and is swapped without a
                // check. For fftFrameSize 8, j = 0 swaps point 1 with point 4, and j = 4 swaps
                // point 3 with point 6.
                l = k + fftFrameSize;
                i1 = j + 2;
                d = data[i1];
                data[i1] = data[l];
                data[l] = d;
                i1++;
                l++;
                d2 = data[i1];
                data[i1] = data[l];
                data[l] = d2;
            }

        }

    }
}
