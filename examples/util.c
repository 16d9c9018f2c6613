/* util.c - a helper of the example program */

int square(int x)
{
    return x * x;
}
