// The pages in headless Chromium: doprint() hands the filled print areas to the Lodop stand-in.
const test = require("node:test");
const assert = require("node:assert");
const { chromium } = require("playwright-core");

let browser;
test.before(async () => {
    browser = await chromium.launch({
        executablePath: "/usr/bin/chromium",
        args: ["--no-sandbox", "--disable-gpu", "--disable-background-networking", "--disable-component-update", "--disable-sync", "--no-first-run"]
    });
});
test.after(() => browser.close());

async function printed(page) {
    await page.waitForFunction(() => getLodop().printed.length > 0);
    return page.evaluate(() => getLodop().printed);
}

test("page_print.aspx prints the two filled print areas", async () => {
    const page = await browser.newPage();
    await page.goto(process.env.BASE_URL + "/page_print.aspx?kapianbh=20110429001,20110429002");
    const pages = await printed(page);
    const areas = await page.evaluate(() => [1, 2].map((n) => document.getElementById("div_printcontent" + n).innerHTML));
    assert.deepStrictEqual(pages, areas);
    assert.ok(pages[0].includes("测试姓名1") && pages[1].includes("测试姓名2"));
});

test("page_main.aspx opens the print page for the ticked cards", async () => {
    const page = await browser.newPage();
    await page.goto(process.env.BASE_URL + "/page_main.aspx");
    const print = async () => {
        const [popup] = await Promise.all([page.waitForEvent("popup"), page.click("#btn_print")]);
        await popup.waitForLoadState();
        return { url: popup.url(), pages: await printed(popup) };
    };
    await page.check("#cbx_kapianbh2");
    let result = await print();
    assert.ok(result.url.endsWith("/page_print.aspx?kapianbh=20110429002"), result.url);
    assert.strictEqual(result.pages.length, 1);
    assert.ok(result.pages[0].includes("20110429002") && result.pages[0].includes("测试姓名2"));
    await page.check("#cbx_kapianbh1");
    result = await print();
    assert.ok(result.url.endsWith("kapianbh=20110429001,20110429002"), result.url);
    assert.strictEqual(result.pages.length, 2);
});
