// Stand-in for the Lodop print control (LodopFuncs.js). The real control is a program on the
// user's PC that drives the printer; it is not here. This plain stand-in keeps the pages it is
// handed and, on PRINT, writes each page's number and HTML to the browser console and keeps them
// in `printed`, so a browser test can read what was printed. Only the members doprint() calls.
var LODOP_STANDIN = {
    pages: [],
    printed: [],
    PRINT_INIT: function (taskName) {
        this.pages = [];
    },
    NEWPAGE: function () {
        this.pages.push("");
    },
    ADD_PRINT_HTM: function (top, left, width, height, html) {
        this.pages[this.pages.length - 1] += html;
    },
    PRINT: function () {
        for (var i = 0; i < this.pages.length; i++) {
            console.log("page " + (i + 1) + ": " + this.pages[i]);
        }
        this.printed = this.pages;
        return true;
    }
};

function getLodop() {
    return LODOP_STANDIN;
}
