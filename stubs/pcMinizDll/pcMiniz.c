/* Stands in for pcMinizDll.dll, the native deflate library eXport's DataCompression calls:
   its compress and uncompress hand on to zlib (zlib-format streams, as the original's miniz
   writes them). Built as libpcMinizDll.so, which Mono finds for "pcMinizDll.dll". zlib.h is
   not included because zlib has functions of the same names with other arguments. */
#define Z_OK 0

int compress2(unsigned char *dest, unsigned long *destLen, const unsigned char *source, unsigned long sourceLen, int level);
int uncompress2(unsigned char *dest, unsigned long *destLen, const unsigned char *source, unsigned long *sourceLen);

int compress(unsigned char *pDst, unsigned int nDst, const unsigned char *pSrc, unsigned int nSrc,
             unsigned int *compress_size, int level)
{
    unsigned long size = nDst;
    int status = compress2(pDst, &size, pSrc, nSrc, level);
    *compress_size = status == Z_OK ? (unsigned int)size : 0;
    return status;
}

int uncompress(unsigned char *pDst, unsigned int nDst, const unsigned char *pSrc, unsigned int nSrc,
               unsigned int *uncompress_size)
{
    unsigned long size = nDst;
    unsigned long source_size = nSrc;
    int status = uncompress2(pDst, &size, pSrc, &source_size);
    *uncompress_size = (unsigned int)size;
    return status;
}
