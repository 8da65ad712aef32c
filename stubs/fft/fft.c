/* Stand-in for the native Windows fft.dll (UTY_* byte packing, FFT_* frequency response) called by calc (002 calc.Designer.cs). */
/*
 * Built by calc/calc.csproj: gcc -O2 -shared -fPIC -o libfft.so fft.c -lm
 * Mono finds it for the name fft.dll through calc.dll.config (dllmap).
 *
 * Received FFT data (FFT_BunRi): one 16-bit word per sample. Bits 15..1 (the word shifted right by one,
 * sign kept) are the response (current) sample; bit 0 is the state of the binary excitation, which the
 * input takes as input_OFS + input_AMP when set and input_OFS - input_AMP when clear.
 * Byte order of the UTY_* functions: the first byte is the most significant one.
 */
#include <math.h>
#include <stdint.h>
#include <string.h>

#define PI 3.14159265358979323846

/* Splits a 16-bit value into its high byte a and low byte b. */
int16_t UTY_StoB(int16_t s, uint8_t *a, uint8_t *b)
{
	*a = (uint8_t)(((uint16_t)s >> 8) & 0xFF);
	*b = (uint8_t)((uint16_t)s & 0xFF);
	return 0;
}

/* Joins a high byte a and a low byte b into a 16-bit value. */
int16_t UTY_BtoS(uint8_t a, uint8_t b)
{
	return (int16_t)(((uint16_t)a << 8) | b);
}

/* Joins four bytes, most significant first, into a 32-bit value. */
int32_t UTY_BtoL(uint8_t a, uint8_t b, uint8_t c, uint8_t d)
{
	return (int32_t)(((uint32_t)a << 24) | ((uint32_t)b << 16) | ((uint32_t)c << 8) | d);
}

/* Splits a 32-bit value into four bytes, most significant first. */
int16_t UTY_LtoB(int32_t l, uint8_t *a, uint8_t *b, uint8_t *c, uint8_t *d)
{
	uint32_t u = (uint32_t)l;
	*a = (uint8_t)(u >> 24);
	*b = (uint8_t)(u >> 16);
	*c = (uint8_t)(u >> 8);
	*d = (uint8_t)u;
	return 0;
}

/* Answers a ping with the value it was given, which tells the caller that the library is loaded. */
int16_t FFT_Ping(int16_t i)
{
	return i;
}

static void fill(char *dst, const char *src)
{
	size_t room = strlen(dst); /* a VB string passed by reference: its length is the room there is */
	size_t n = strlen(src) < room ? strlen(src) : room;
	memcpy(dst, src, n);
	memset(dst + n, ' ', room - n);
}

/* Writes the version and the revision of this library into the two strings. */
int32_t FFT_Version(char *v, char *r)
{
	fill(v, "1");
	fill(r, "0");
	return 0;
}

/* Separates the received words into the input (excitation) and output (response) samples. */
int32_t FFT_BunRi(double *inputbuf, double *outputbuf, const int16_t *rcv, double input_AMP, double input_OFS, int32_t n)
{
	int32_t i;
	for (i = 0; i < n; i++)
	{
		inputbuf[i] = (rcv[i] & 1) ? input_OFS + input_AMP : input_OFS - input_AMP;
		outputbuf[i] = (double)(rcv[i] >> 1);
	}
	return n;
}

/* Discrete Fourier transform of the n real samples src: real parts into x, imaginary parts into y. */
int32_t FFT_EnZan(double *x, double *y, const double *src, int32_t n)
{
	int32_t i, j, k, len;
	if (n <= 0)
		return 0;
	if ((n & (n - 1)) != 0)
	{
		/* not a power of two: the plain sum */
		for (k = 0; k < n; k++)
		{
			double re = 0.0, im = 0.0;
			for (i = 0; i < n; i++)
			{
				double w = -2.0 * PI * (double)k * (double)i / (double)n;
				re += src[i] * cos(w);
				im += src[i] * sin(w);
			}
			x[k] = re;
			y[k] = im;
		}
		return n;
	}
	/* radix-2: bit-reversed copy, then the butterflies */
	for (i = 0, j = 0; i < n; i++)
	{
		x[j] = src[i];
		y[j] = 0.0;
		for (k = n >> 1; k > 0 && (j & k); k >>= 1)
			j ^= k;
		j |= k;
	}
	for (len = 2; len <= n; len <<= 1)
	{
		double ang = -2.0 * PI / (double)len;
		for (i = 0; i < n; i += len)
		{
			for (k = 0; k < len / 2; k++)
			{
				double wr = cos(ang * k), wi = sin(ang * k);
				int32_t p = i + k, q = i + k + len / 2;
				double tr = x[q] * wr - y[q] * wi;
				double ti = x[q] * wi + y[q] * wr;
				x[q] = x[p] - tr;
				y[q] = y[p] - ti;
				x[p] += tr;
				y[p] += ti;
			}
		}
	}
	return n;
}

/* Amplitude of the response over the input per bin: in decibels when w is not 0, else as a ratio. */
int32_t FFT_ShinPuku(double *p, const double *ix, const double *iy, const double *ox, const double *oy, int32_t w, int32_t n)
{
	int32_t i;
	for (i = 0; i < n; i++)
	{
		double ratio = hypot(ox[i], oy[i]) / hypot(ix[i], iy[i]);
		p[i] = w ? 20.0 * log10(ratio) : ratio;
	}
	return n;
}

/* Phase of the response against the input per bin, from -180 to 180: in degrees when w is not 0, else in radians. */
int32_t FFT_ISou(double *ph, const double *ix, const double *iy, const double *ox, const double *oy, int32_t w, int32_t n)
{
	int32_t i;
	for (i = 0; i < n; i++)
	{
		/* arg(O / I) = arg(O * conj(I)) */
		double re = ox[i] * ix[i] + oy[i] * iy[i];
		double im = oy[i] * ix[i] - ox[i] * iy[i];
		double a = atan2(im, re);
		ph[i] = w ? a * 180.0 / PI : a;
	}
	return n;
}

/* Picks the first of the n bins of f whose value lies between mag1 and mag2; -1 when none does. */
int32_t FFT_SyuHaSu(const double *f, double mag1, double mag2, int32_t n)
{
	double lo = mag1 < mag2 ? mag1 : mag2, hi = mag1 < mag2 ? mag2 : mag1;
	int32_t i;
	for (i = 0; i < n; i++)
		if (f[i] >= lo && f[i] <= hi)
			return i;
	return -1;
}
