/* demo.c - the example program of the debugger's README */

int counter = 5;
char message[12] = "hello board";
static float scale = 1.5;

int square(int x);

int sum_squares(int n)
{
    int k;
    int total = 0;
    for (k = 1; k <= n; k++)
        total += square(k);
    return total;
}

int main(void)
{
    int i = 3;
    int result;
    result = sum_squares(i);
    counter = counter + result;
    while (1)
        ;
}
