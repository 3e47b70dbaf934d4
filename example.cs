/*
 * Prices a book from the arguments, records one sale, then prints the price.
 */
#:project src/BookLibrary.csproj
BookLibrary.bookFunc books = new BookLibrary.bookFunc();
double price = books.getBookPrice(args[0], args[1], args[2]);
books.finalPrice(args[0], args[2], 1, price);
System.Console.WriteLine(price);
